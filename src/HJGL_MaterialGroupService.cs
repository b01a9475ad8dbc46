/*
 * Reads and writes HJGL_BS_MaterialGroup rows through Funs.DB. It supports lookup by id or by
 * MaterialClassId, insert, update, delete, and a check that a code is not already used. Inserts
 * keep the MaterialGroupId set by the caller rather than generating one, so the caller must assign
 * it before calling AddMaterialGroup. IsExitMaterialGroupCode is the only duplicate-code check;
 * the write methods store codes exactly as given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BLL
{
    public static class HJGL_MaterialGroupService
    {
        /// <summary>
        /// 根据编号查找管材组信息
        /// </summary>
        /// <param name="materialGroupId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_MaterialGroup GetMaterialGroupById(string materialGroupId)
        {
            // Returns null when no group has that id.
            return Funs.DB.HJGL_BS_MaterialGroup.FirstOrDefault(e => e.MaterialGroupId == materialGroupId);
        }



        public static List<Model.HJGL_BS_MaterialGroup> GetMaterialGroupByMaterialClassId(string materialClassId)
        {
            // Returns groups of one class ordered by MaterialGroupCode, or an empty list when the
            // class has none.
            return Funs.DB.HJGL_BS_MaterialGroup.Where(x => x.MaterialClassId == materialClassId).OrderBy(x => x.MaterialGroupCode).ToList();
        }
        #region 添加管材组信息
        /// <summary>
        /// 添加管材组信息
        /// </summary>
        /// <param name="materialGroup"></param>
        public static void AddMaterialGroup(Model.HJGL_BS_MaterialGroup materialGroup)
        {
            Model.HJGL_BS_MaterialGroup newMaterialGroup = new Model.HJGL_BS_MaterialGroup();
            // The key is copied from the caller, not generated, so the caller must set a unique id
            // before calling.
            newMaterialGroup.MaterialGroupId = materialGroup.MaterialGroupId;
            newMaterialGroup.MaterialGroupCode = materialGroup.MaterialGroupCode;
            newMaterialGroup.MaterialGroup = materialGroup.MaterialGroup;
            newMaterialGroup.MaterialClassId = materialGroup.MaterialClassId;
            newMaterialGroup.Remark = materialGroup.Remark;
            Model.SGGLDB db = Funs.DB;
            db.HJGL_BS_MaterialGroup.InsertOnSubmit(newMaterialGroup);
            db.SubmitChanges();
        }
        #endregion

        #region 修改管材组信息
        /// <summary>
        /// 修改管材组信息
        /// </summary>
        /// <param name="materialGroup"></param>
        public static void UpdateMaterialGroup(Model.HJGL_BS_MaterialGroup materialGroup)
        {
            Model.SGGLDB db = Funs.DB;
            // All non-key fields are overwritten, including with nulls. An unknown id saves
            // nothing and raises no error.
            Model.HJGL_BS_MaterialGroup newMaterialGroup = db.HJGL_BS_MaterialGroup.FirstOrDefault(e => e.MaterialGroupId == materialGroup.MaterialGroupId);
            if (newMaterialGroup != null)
            {
                newMaterialGroup.MaterialGroupCode = materialGroup.MaterialGroupCode;
                newMaterialGroup.MaterialGroup = materialGroup.MaterialGroup;
                newMaterialGroup.MaterialClassId = materialGroup.MaterialClassId;
                newMaterialGroup.Remark = materialGroup.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除管材组信息
        /// <summary>
        /// 根据编号删除管材组信息
        /// </summary>
        /// <param name="materialGroupId"></param>
        public static void DeleteMaterialGroupById(string materialGroupId)
        {
            Model.SGGLDB db = Funs.DB;
            // Does nothing when the id is not found.
            Model.HJGL_BS_MaterialGroup materialGroup = db.HJGL_BS_MaterialGroup.FirstOrDefault(e => e.MaterialGroupId == materialGroupId);
            if (materialGroup != null)
            {
                db.HJGL_BS_MaterialGroup.DeleteOnSubmit(materialGroup);
                db.SubmitChanges();
            }
        }
        #endregion

        #region 判断指定编码是否存在
        /// <summary>
        /// 判断指定编码是否存在
        /// </summary>
        /// <param name="materialGroupCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitMaterialGroupCode(string materialGroupCode, string id)
        {
            // Leaving out id lets an edited group keep its own code. If code G1 is stored on id X,
            // checking G1 with id X gives false, and checking G1 with any other id gives true.
            Model.HJGL_BS_MaterialGroup shCraft = Funs.DB.HJGL_BS_MaterialGroup.FirstOrDefault(x => x.MaterialGroupCode == materialGroupCode && x.MaterialGroupId != id);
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
    }
}
