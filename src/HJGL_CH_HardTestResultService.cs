/*
 * Reads and writes hardness-test result rows (HJGL_CH_HardTestResult). Each row is tied to a
 * report and a joint and records IsOK, CannotCheck, a result date and a remark. Adds generate the
 * key through SQLHelper.GetNewID, and every write is submitted straight away through the
 * DataContext from Funs.DB. The bulk deletion by report is selective: it removes only empty
 * results, and for just those rows it clears the joint's hardness result and date through
 * HJGL_PW_JointInfoService.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 热处理硬度测试结果表服务类
    /// </summary>
    public class HJGL_CH_HardTestResultService
    {

        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="HardTestResultId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestResult GetHardTestResultByID(string HardTestResultId)
        {
            return Funs.DB.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestResultId == HardTestResultId);
        }

        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hardTestReportId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestResult GetHardTestResultByHardTestReportIdAndJotID(string hardTestReportId, string jot_id)
        {
            // Returns the first row with this report and joint, or null.
            return Funs.DB.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestReportId == hardTestReportId && e.JOT_ID == jot_id);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="hotProess"></param>
        public static void AddHardTestResult(Model.HJGL_CH_HardTestResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HardTestResult newData = new Model.HJGL_CH_HardTestResult();
            // The caller's HardTestResultId is ignored and a new id is generated. The passed
            // object is not updated with it, so callers find the new row by report and joint.
            newData.HardTestResultId = SQLHelper.GetNewID(typeof(Model.HJGL_CH_HardTestResult));
            newData.HardTestReportId = hotProess.HardTestReportId;
            newData.JOT_ID = hotProess.JOT_ID;
            newData.IsOK = hotProess.IsOK;
            newData.ResultDate = hotProess.ResultDate;
            newData.CannotCheck = hotProess.CannotCheck;
            newData.Remark = hotProess.Remark;
            db.HJGL_CH_HardTestResult.InsertOnSubmit(newData);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="hotProess"></param>
        public static void UpdateHardTestResult(Model.HJGL_CH_HardTestResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            // HardTestReportId is not copied, so a result cannot be moved to another report here.
            // If no row matches, nothing is written.
            var newData = db.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestResultId == hotProess.HardTestResultId);
            {
                if (newData != null)
                {
                    newData.JOT_ID = hotProess.JOT_ID;
                    newData.IsOK = hotProess.IsOK;
                    newData.ResultDate = hotProess.ResultDate;
                    newData.CannotCheck = hotProess.CannotCheck;
                    newData.Remark = hotProess.Remark;
                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// 根据id删除
        /// </summary>
        /// <param name="hotProessResultId"></param>
        public static void DeleteHardTestResultByHardTestResultID(string hotProessResultId)
        {
            Model.SGGLDB db = Funs.DB;
            var hotProessResult = db.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestResultId == hotProessResultId);
            if (hotProessResult != null)
            {
                db.HJGL_CH_HardTestResult.DeleteOnSubmit(hotProessResult);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据id删除
        /// </summary>
        /// <param name="HardTestReportId"></param>
        public static void DeleteHardTestResultsyHardTestReportId(string HardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            var hardTestReports = db.HJGL_CH_HardTestResult.Where(x => x.HardTestReportId == HardTestReportId);
            if (hardTestReports != null)
            {
                foreach (var item in hardTestReports)
                {
                    string jotID = item.JOT_ID;

                    // Only results with no IsOK, CannotCheck, Remark or ResultDate are removed, and
                    // only their joints' hardness result and date are cleared; filled-in results
                    // stay in the table with their joints' write-back.
                    if (item.IsOK == null  && item.CannotCheck == null && string.IsNullOrEmpty(item.Remark) && item.ResultDate==null)
                    {
                        #region 热处理办理回写情况
                        BLL.HJGL_PW_JointInfoService.WriteBackHardTestResultOKAndDate(jotID, null);
                        #endregion
                        db.HJGL_CH_HardTestResult.DeleteOnSubmit(item);
                        // Submitted once for each deleted row inside the loop, so rows already
                        // removed stay removed if a later submit fails.
                        db.SubmitChanges();
                    }
                }
            }
        }

    }
}
