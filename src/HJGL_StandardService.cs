/*
 * Manages the HJGL_BS_Standard lookup table through LINQ to SQL, with a fetch by id, a list sorted
 * by StandardCode, add, update, delete and a duplicate-code check. Add generates a new id itself.
 * Update and delete load the row by id first and silently do nothing when it is missing.
 * StandardCode is not checked for uniqueness by add or update; that check is the separate
 * IsExitStandardCode call.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 标准规范
    /// </summary>
    public static class HJGL_StandardService
    {
        /// <summary>
        /// 根据标准规范Id获取标准规范
        /// </summary>
        /// <param name="standardId">标准规范Id</param>
        /// <returns></returns>
        public static Model.HJGL_BS_Standard GetStandardById(string standardId)
        {
            return Funs.DB.HJGL_BS_Standard.FirstOrDefault(e => e.StandardId == standardId);
        }

        /// <summary>
        /// 获取标准规范下拉选择项
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_Standard> GetStandardList()
        {
            // Sorted by code so the drop-down entries appear in a stable order.
            return Funs.DB.HJGL_BS_Standard.OrderBy(x => x.StandardCode).ToList();
        }

        /// <summary>
        /// 添加标准规范信息
        /// </summary>
        /// <param name="standard"></param>
        public static void AddStandard(Model.HJGL_BS_Standard standard)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Standard newStandard = new HJGL_BS_Standard();
            // Any StandardId on the argument is ignored: a fresh id comes from SQLHelper.GetNewID,
            // and only the code and remark are copied.
            newStandard.StandardId = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Standard));
            newStandard.StandardCode = standard.StandardCode;
            newStandard.Remark = standard.Remark;

            db.HJGL_BS_Standard.InsertOnSubmit(newStandard);
            db.SubmitChanges();

        }

        /// <summary>
        /// 修改标准规范信息
        /// </summary>
        /// <param name="standard"></param>
        public static void UpdateStandard(Model.HJGL_BS_Standard standard)
        {
            Model.SGGLDB db = Funs.DB;
            // Only StandardCode and Remark are written back, and the id is used just to find the
            // row.
            Model.HJGL_BS_Standard newStandard = db.HJGL_BS_Standard.FirstOrDefault(e => e.StandardId == standard.StandardId);
            if (newStandard != null)
            {
                newStandard.StandardCode = standard.StandardCode;
                newStandard.Remark = standard.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据标准规范Id删除一个标准规范信息
        /// </summary>
        /// <param name="standardId"></param>
        public static void DeleteStandardById(string standardId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Standard standard = db.HJGL_BS_Standard.FirstOrDefault(e => e.StandardId == standardId);
            if (standard != null)
            {
                db.HJGL_BS_Standard.DeleteOnSubmit(standard);
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 判断标准规范编号是否存在
        /// </summary>
        /// <param name="standardCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitStandardCode(string standardCode, string id)
        {
            // Looks for another row with the same code while excluding the record being edited.
            // For example, if code A1 belongs to record X, the call (A1, X) returns false, while
            // (A1, Y) returns true.
            var q = Funs.DB.HJGL_BS_Standard.FirstOrDefault(x => x.StandardCode == standardCode && x.StandardId != id);
            if (q != null)
            {
                return true;
            }
            return false;
        }
    }
}
