/*
 * Manages the HJGL_BS_WeldControl rows, which the file's comments call inspection control
 * indicators, through LINQ to SQL. Each row ties an ExecStandardId and an ISC_ID to three parallel
 * groups of fields: JotyId with Joty_Rate and Joty_Level, and the same trio with _C and _D
 * suffixes. Add copies the caller's WeldControlId as given. Update and delete find the row by id
 * and skip it if absent. Two queries count the rows for an ExecStandardId or fetch one row by
 * ISC_ID and ExecStandardId.
 */
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 检控指标
    /// </summary>
    public static class HJGL_WeldControlService
    {
        /// <summary>
        /// 根据检控ID获取检控指标
        /// </summary>
        /// <param name="weldControlId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldControl GetWeldControlById(string weldControlId)
        {
            return Funs.DB.HJGL_BS_WeldControl.FirstOrDefault(e => e.WeldControlId == weldControlId);
        }

        /// <summary>
        /// 添加检控指标信息
        /// </summary>
        /// <param name="weldControl"></param>
        public static void AddWeldControl(Model.HJGL_BS_WeldControl weldControl)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_WeldControl newWeldControl = new HJGL_BS_WeldControl();
            // The id is copied from the caller rather than generated, so it must be filled in and
            // unique beforehand.
            newWeldControl.WeldControlId = weldControl.WeldControlId;
            // Each of the three Joty groups is copied field by field, and UpdateWeldControl copies
            // the same list, so a new column needs adding in both places.
            newWeldControl.ExecStandardId = weldControl.ExecStandardId;
            newWeldControl.ISC_ID = weldControl.ISC_ID;
            newWeldControl.JotyId = weldControl.JotyId;
            newWeldControl.Joty_Rate = weldControl.Joty_Rate;
            newWeldControl.Joty_Level = weldControl.Joty_Level;
            newWeldControl.JotyId_C = weldControl.JotyId_C;
            newWeldControl.Joty_C_Rate = weldControl.Joty_C_Rate;
            newWeldControl.Joty_C_Level = weldControl.Joty_C_Level;
            newWeldControl.JotyId_D = weldControl.JotyId_D;
            newWeldControl.Joty_D_Rate = weldControl.Joty_D_Rate;
            newWeldControl.Joty_D_Level = weldControl.Joty_D_Level;
            db.HJGL_BS_WeldControl.InsertOnSubmit(newWeldControl);
            db.SubmitChanges();

        }

        /// <summary>
        /// 修改检控指标信息
        /// </summary>
        /// <param name="weldControl"></param>
        public static void UpdateWeldControl(Model.HJGL_BS_WeldControl weldControl)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_WeldControl newWeldControl = db.HJGL_BS_WeldControl.FirstOrDefault(e => e.WeldControlId == weldControl.WeldControlId);
            if (newWeldControl != null)
            {
                // All fields except WeldControlId are overwritten from the argument, so a caller
                // must pass a fully filled object, not only the changed fields.
                newWeldControl.ExecStandardId = weldControl.ExecStandardId;
                newWeldControl.ISC_ID = weldControl.ISC_ID;
                newWeldControl.JotyId = weldControl.JotyId;
                newWeldControl.Joty_Rate = weldControl.Joty_Rate;
                newWeldControl.Joty_Level = weldControl.Joty_Level;
                newWeldControl.JotyId_C = weldControl.JotyId_C;
                newWeldControl.Joty_C_Rate = weldControl.Joty_C_Rate;
                newWeldControl.Joty_C_Level = weldControl.Joty_C_Level;
                newWeldControl.JotyId_D = weldControl.JotyId_D;
                newWeldControl.Joty_D_Rate = weldControl.Joty_D_Rate;
                newWeldControl.Joty_D_Level = weldControl.Joty_D_Level;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据检控ID删除一个检控指标信息
        /// </summary>
        /// <param name="weldControlId"></param>
        public static void DeleteWeldControlById(string weldControlId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_WeldControl weldControl = db.HJGL_BS_WeldControl.FirstOrDefault(e => e.WeldControlId == weldControlId);
            if (weldControl != null)
            {
                db.HJGL_BS_WeldControl.DeleteOnSubmit(weldControl);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据ExecStandardId查询无损指标表中的数量
        /// </summary>
        /// <param name="execStandardId"></param>
        /// <returns></returns>
        public static int GetWeldControlByExecStandardId(string execStandardId)
        {
            // Returns a count, not a record; zero means no indicator row references this execution
            // standard.
            return Funs.DB.HJGL_BS_WeldControl.Where(x => x.ExecStandardId == execStandardId).Count();
        }

        /// <summary>
        /// 根据ISC_ID和执行标准Id获取检控指标
        /// </summary>
        /// <param name="isc_id"></param>
        /// <param name="execStandardId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldControl GEtWeldControlByISCIDAndExecStandardId(string isc_id,string execStandardId="")
        {
            // Both conditions always apply. When execStandardId is omitted, it is compared against
            // an empty string instead of being ignored, and null comes back if nothing matches.
            return Funs.DB.HJGL_BS_WeldControl.FirstOrDefault(e => e.ISC_ID == isc_id && e.ExecStandardId == execStandardId);
        }
    }

}
