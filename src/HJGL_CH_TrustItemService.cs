/*
 * Reads, updates and deletes detection trust item rows in the HJGL_CH_TrustItem table through the
 * LINQ to SQL context returned by Funs.DB. Each write keeps one context in a local variable, loads
 * the rows to change from it, and calls SubmitChanges on that same instance so the tracked edits
 * or deletions are saved. Lookups match on the item key, except one delete that removes every item
 * belonging to a batch detail key.
 */
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public class HJGL_CH_TrustItemService
    {
        /// <summary>
        /// 根据委托主键查找检测委托
        /// </summary>
        /// <param name="trustItemId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_TrustItem GetTrustItemByID(string trustItemId)
        {
            return Funs.DB.HJGL_CH_TrustItem.FirstOrDefault(e => e.CH_TrustItemID == trustItemId);
        }
        /// <summary>
        /// 修改检测委托
        /// </summary>
        /// <param name="trustItem"></param>
        public static void UpdateTrustItem(Model.HJGL_CH_TrustItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            // When no row has this key, the method does nothing and gives no sign of it.
            Model.HJGL_CH_TrustItem newTrustItem = db.HJGL_CH_TrustItem.FirstOrDefault(e => e.CH_TrustItemID == trustItem.CH_TrustItemID);
            if (newTrustItem != null)
            {
                // Only the shooting, equipment, state, feedback, report notice, record printing
                // and unable-to-check fields are copied; the batch link and all other columns keep
                // their stored values.
                newTrustItem.ShootMan = trustItem.ShootMan;
                newTrustItem.ShootDate = trustItem.ShootDate;
                newTrustItem.EquipmentId = trustItem.EquipmentId;
                newTrustItem.States = trustItem.States;
                newTrustItem.FeedbackMan = trustItem.FeedbackMan;
                newTrustItem.FeedbackDate = trustItem.FeedbackDate;
                newTrustItem.ReportNoticeDate = trustItem.ReportNoticeDate;
                newTrustItem.Record_Printer = trustItem.Record_Printer;
                newTrustItem.Record_PrintDate = trustItem.Record_PrintDate;
                newTrustItem.UnableCheck = trustItem.UnableCheck;
                newTrustItem.UnableCheckReason = trustItem.UnableCheckReason;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据批明细主键删除检测委托
        /// </summary>
        /// <param name="batchDetailId"></param>
        public static void DeleteTrustItemByBatchDetailId(string batchDetailId)
        {
            Model.SGGLDB db = Funs.DB;
            // All items with this batch detail key are selected, whether there are zero, one or
            // many.
            IQueryable<HJGL_CH_TrustItem> HJGL_CH_TrustItem = db.HJGL_CH_TrustItem.Where(e => e.BatchDetailId == batchDetailId);
            // When nothing matches, DeleteAllOnSubmit receives an empty set and SubmitChanges
            // removes no rows.
            if (HJGL_CH_TrustItem!=null)
            {
                db.HJGL_CH_TrustItem.DeleteAllOnSubmit(HJGL_CH_TrustItem);
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据检测委托单主键删除检测委托
        /// </summary>
        /// <param name="trustItemID"></param>
        public static void DeleteTrustItemById(string trustItemID)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_TrustItem trustItem = db.HJGL_CH_TrustItem.FirstOrDefault(e => e.CH_TrustItemID == trustItemID);
            // A key with no matching row is ignored instead of raising an error.
            if (trustItem != null)
            {
                db.HJGL_CH_TrustItem.DeleteOnSubmit(trustItem);
                db.SubmitChanges();
            }
        }
    }
}
