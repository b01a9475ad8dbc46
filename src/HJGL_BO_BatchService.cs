/*
 * Reads, creates, edits and deletes rows of HJGL_BO_Batch through the data context from Funs.DB,
 * finding each row by BatchId and writing with one SubmitChanges per call. AddBatch stores only
 * the identifying and classification fields. The close state, the ask and print fields and the
 * report feedback are written later by UpdateBatchIsClosed, UpdateBatch and
 * UpdateBatchReportFeedback. Each of those changes only its own columns. A BatchId that matches
 * nothing gives null from the getter and leaves the table unchanged in the other methods.
 */
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public class HJGL_BO_BatchService
    {
        /// <summary>
        /// 根据批次Id获取批次
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_Batch GetBatchById(string batchId)
        {
            // FirstOrDefault gives the matching row, or null when no BatchId matches, so callers
            // must check for null before use.
            return Funs.DB.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batchId);
        }

        /// <summary>
        /// 根据批次Id关闭、开启批次
        /// </summary>
        /// <param name="batch"></param>
        public static void UpdateBatchIsClosed(Model.HJGL_BO_Batch batch)
        {
            // An unknown BatchId skips the update without error, so the caller cannot tell whether
            // a row was changed.
            Model.HJGL_BO_Batch Batch = Funs.DB.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batch.BatchId);
            if (Batch != null)
            {
                // Only the closed flag and close date are copied; whatever close date the argument
                // carries, null included, replaces the stored one.
                Batch.BatchIsClosed = batch.BatchIsClosed;
                Batch.BatchCloseDate = batch.BatchCloseDate;
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据批次Id增加批次记录
        /// </summary>
        /// <param name="batch"></param>
        public static void AddBatch(Model.HJGL_BO_Batch batch)
        {
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is filled from the argument rather than inserting the argument
            // itself, so the caller's object stays untracked. Columns not copied here, such as
            // BatchIsClosed, ReportFeedback and the print flags, keep their defaults until the
            // update methods set them.
            Model.HJGL_BO_Batch newBatch = new Model.HJGL_BO_Batch();
            newBatch.BatchId = batch.BatchId;
            newBatch.BatchCode = batch.BatchCode;
            newBatch.BatchCondition = batch.BatchCondition;
            newBatch.ProjectId = batch.ProjectId;
            newBatch.InstallationId = batch.InstallationId;
            newBatch.NDTR_ID = batch.NDTR_ID;
            newBatch.JOTY_ID = batch.JOTY_ID;
            newBatch.ISC_ID = batch.ISC_ID;
            newBatch.STE_ID = batch.STE_ID;
            newBatch.ExecStandardId = batch.ExecStandardId;
            newBatch.IsSpecial = batch.IsSpecial;
            newBatch.WED_ID = batch.WED_ID;
            newBatch.ISO_ID = batch.ISO_ID;
            newBatch.SER_ID = batch.SER_ID;
            newBatch.TestPackage = batch.TestPackage;
            newBatch.BatchStartDate = batch.BatchStartDate;
            db.HJGL_BO_Batch.InsertOnSubmit(newBatch);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据批次Id修改批次记录
        /// </summary>
        /// <param name="batch"></param>
        public static void UpdateBatch(Model.HJGL_BO_Batch batch)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BO_Batch newbatch = db.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batch.BatchId);
            if (newbatch != null)
            {
                // Only these four columns are overwritten; the classification fields set by
                // AddBatch are not edited in this method.
                newbatch.AskCompleteDate = batch.AskCompleteDate;
                newbatch.SubmitAskDate = batch.SubmitAskDate;
                newbatch.IsPrint = batch.IsPrint;
                newbatch.IsPrintRTTestingResult = batch.IsPrintRTTestingResult;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据批次Id填写批次报告反馈中的反馈意见
        /// </summary>
        /// <param name="batch"></param>
        public static void UpdateBatchReportFeedback(Model.HJGL_BO_Batch batch)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BO_Batch newbatch = db.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batch.BatchId);
            if (newbatch != null)
            {
                // Writes ReportFeedback alone, leaving every other column as stored.
                newbatch.ReportFeedback = batch.ReportFeedback;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据批次Id删除批次记录
        /// </summary>
        /// <param name="batchId"></param>
        public static void DeleteBatch(string batchId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BO_Batch batch = db.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batchId);
            if (batch != null)
            {
                // Removes the row only; unlike the file-control delete methods, no uploaded file
                // or attachment records are cleaned up here.
                db.HJGL_BO_Batch.DeleteOnSubmit(batch);
                db.SubmitChanges();
            }
        }
    }
}
