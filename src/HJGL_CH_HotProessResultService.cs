/*
 * Reads and writes heat-treatment curve results (HJGL_CH_HotProessResult). Each row is tied to a
 * heat-treatment trust and a joint and holds a curve number, IsOK, a result date and whether a
 * hardness test is needed. Adds generate a new id and are stored only when the trust already has
 * an item for that joint, checked through HJGL_CH_HotProessTrustService. Deleting by trust clears
 * each joint's heat-treatment result and date through HJGL_PW_JointInfoService, then removes all
 * of that trust's results, whether filled in or not.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 热处理曲线表服务类
    /// </summary>
    public class HJGL_CH_HotProessResultService
    {
        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="HotProessResultId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HotProessResult GetHotProessResultByID(string HotProessResultId)
        {
            return Funs.DB.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessResultId == HotProessResultId);
        }

        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HotProessResult GetHotProessResultByHotTrustIDAndJotID(string hotProessTrustId, string jot_id)
        {
            return Funs.DB.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessTrustId == hotProessTrustId && e.JOT_ID == jot_id);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="hotProess"></param>
        public static void AddHotProessResult(Model.HJGL_CH_HotProessResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            // ResultDate and Remark are not copied at insert; only UpdateHotProessResult sets
            // them.
            Model.HJGL_CH_HotProessResult newData = new Model.HJGL_CH_HotProessResult();
            // A new id is generated each time; the caller's HotProessResultId is not used.
            newData.HotProessResultId = SQLHelper.GetNewID(typeof(Model.HJGL_CH_HotProessResult));
            newData.HotProessTrustId = hotProess.HotProessTrustId;
            newData.ProessTypes = hotProess.ProessTypes;
            newData.JOT_ID = hotProess.JOT_ID;
            newData.HotProessCurveNo = hotProess.HotProessCurveNo;
            newData.IsOK = hotProess.IsOK;
            newData.IsNeedHardTest = hotProess.IsNeedHardTest;
            // If the trust has no item for this joint, the result is not saved and no error is
            // raised, so an insert never creates a result without a matching trust item.
            var hotProessTrustItem = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(hotProess.HotProessTrustId, hotProess.JOT_ID);
            if (hotProessTrustItem != null)
            {
                db.HJGL_CH_HotProessResult.InsertOnSubmit(newData);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="hotProess"></param>
        public static void UpdateHotProessResult(Model.HJGL_CH_HotProessResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            var newData = db.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessResultId == hotProess.HotProessResultId);
            {
                if (newData != null)
                {
                    // Reassigns the id the row was found by, which leaves it unchanged.
                    // ProessTypes is not copied, so the value set at insert stays.
                    newData.HotProessResultId = hotProess.HotProessResultId;
                    newData.HotProessTrustId = hotProess.HotProessTrustId;
                    newData.JOT_ID = hotProess.JOT_ID;
                    newData.HotProessCurveNo = hotProess.HotProessCurveNo;
                    newData.IsOK = hotProess.IsOK;
                    newData.ResultDate = hotProess.ResultDate;
                    newData.IsNeedHardTest = hotProess.IsNeedHardTest;
                    newData.Remark = hotProess.Remark;
                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// 根据id删除
        /// </summary>
        /// <param name="hotProessResultId"></param>
        public static void DeleteHotProessResultByHotProessResultID(string hotProessResultId)
        {
            Model.SGGLDB db = Funs.DB;
            var hotProessResult = db.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessResultId == hotProessResultId);
            if (hotProessResult != null)
            {
                db.HJGL_CH_HotProessResult.DeleteOnSubmit(hotProessResult);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据id删除
        /// </summary>
        /// <param name="HotProessTrustId"></param>
        public static void DeleteHotProessResultsyHotProessTrustId(string HotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            var hotProessResults = db.HJGL_CH_HotProessResult.Where(x => x.HotProessTrustId == HotProessTrustId);
            if (hotProessResults != null)
            {
                // Unlike the hardness-result deletion, no row is kept for being filled in. Every
                // result of the trust has its joint's result and date set to null, and then all of
                // them are deleted in one submit.
                foreach (var item in hotProessResults)
                {
                    #region 热处理办理回写情况
                    BLL.HJGL_PW_JointInfoService.WriteBackHotProessResultOKAndDate(item.JOT_ID, null);
                    #endregion
                }
                db.HJGL_CH_HotProessResult.DeleteAllOnSubmit(hotProessResults);
                db.SubmitChanges();
            }
        }
    }
}
