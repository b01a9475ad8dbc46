/*
 * Reads and writes HJGL_BS_MaterialStandard rows through Funs.DB. It supports lookup by id, a list
 * ordered by code, insert, update, delete, and a check that a code is not taken. The insert keeps
 * the MaterialStandardId the caller sets, so ids must be assigned before calling
 * AddMaterialStandard. Unique MaterialStandardCode values depend on callers running
 * IsExitMaterialStandardCode first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BLL
{
    public static class HJGL_MaterialStandardService
    {
        /// <summary>
        /// 根据编号查找材料标准信息
        /// </summary>
        /// <param name="materialStandardId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_MaterialStandard GetMaterialStandardById(string materialStandardId)
        {
            // Returns null when no standard has that id.
            return Funs.DB.HJGL_BS_MaterialStandard.FirstOrDefault(e => e.MaterialStandardId == materialStandardId);
        }

        #region 添加材料标准信息
        /// <summary>
        /// 添加材料标准信息
        /// </summary>
        /// <param name="materialStandard"></param>
        public static void AddMaterialStandard(Model.HJGL_BS_MaterialStandard materialStandard)
        {
            Model.HJGL_BS_MaterialStandard newMaterialStandard = new Model.HJGL_BS_MaterialStandard();
            // The id is copied as given, not generated.
            newMaterialStandard.MaterialStandardId = materialStandard.MaterialStandardId;
            newMaterialStandard.MaterialStandardCode = materialStandard.MaterialStandardCode;
            newMaterialStandard.MaterialStandardName = materialStandard.MaterialStandardName;
            newMaterialStandard.Remark = materialStandard.Remark;
            Model.SGGLDB db = Funs.DB;
            db.HJGL_BS_MaterialStandard.InsertOnSubmit(newMaterialStandard);
            db.SubmitChanges();
        }
        #endregion

        #region 修改材料标准信息
        /// <summary>
        /// 修改材料标准信息
        /// </summary>
        /// <param name="materialStandard"></param>
        public static void UpdateMaterialStandard(Model.HJGL_BS_MaterialStandard materialStandard)
        {
            Model.SGGLDB db = Funs.DB;
            // Overwrites code, name and remark, nulls included. An unknown id leaves the table
            // untouched and raises no error.
            Model.HJGL_BS_MaterialStandard newMaterialStandard = db.HJGL_BS_MaterialStandard.FirstOrDefault(e => e.MaterialStandardId == materialStandard.MaterialStandardId);
            if (newMaterialStandard != null)
            {
                newMaterialStandard.MaterialStandardCode = materialStandard.MaterialStandardCode;
                newMaterialStandard.MaterialStandardName = materialStandard.MaterialStandardName;
                newMaterialStandard.Remark = materialStandard.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除材料标准信息
        /// <summary>
        /// 根据编号删除材料标准信息
        /// </summary>
        /// <param name="materialStandardId"></param>
        public static void DeleteMaterialStandardById(string materialStandardId)
        {
            Model.SGGLDB db = Funs.DB;
            // For a missing id, nothing is deleted and no error is raised.
            Model.HJGL_BS_MaterialStandard materialStandard = db.HJGL_BS_MaterialStandard.FirstOrDefault(e => e.MaterialStandardId == materialStandardId);
            if (materialStandard != null)
            {
                db.HJGL_BS_MaterialStandard.DeleteOnSubmit(materialStandard);
                db.SubmitChanges();
            }
        }
        #endregion

        #region 判断指定编码是否存在
        /// <summary>
        /// 判断指定编码是否存在
        /// </summary>
        /// <param name="materialStandardCode"></param>
        /// <returns></returns>
        public static bool IsExitMaterialStandardCode(string materialStandardCode, string id)
        {
            // When id is the record being edited, its own code does not count as a clash. An id
            // that no row holds makes every row count.
            Model.HJGL_BS_MaterialStandard shCraft = Funs.DB.HJGL_BS_MaterialStandard.FirstOrDefault(x => x.MaterialStandardCode == materialStandardCode && x.MaterialStandardId != id);
            if (shCraft != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion


        public static List<Model.HJGL_BS_MaterialStandard> GetMaterialStandardList()
        {
            // Returns every standard ordered by code, with no filter.
            return Funs.DB.HJGL_BS_MaterialStandard.OrderBy(x => x.MaterialStandardCode).ToList();
        }
    }
}
