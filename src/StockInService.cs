/*
 * Keeps weld-material stock-in records in the Weld_StockIn table through the LINQ to SQL style
 * context that Funs.DB returns. It offers a read by id, an insert, several partial updates, a
 * delete and two queries by WeldId. Each writing method takes the context once, finds the row by
 * StockInId with FirstOrDefault, changes only its own set of columns and calls SubmitChanges, so
 * an unknown id makes it a silent no-op. The quantity methods read the stored RecycleAmount or
 * UsingAmount, treat null as 0 and write back a running total, so each must be called exactly once
 * per real change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class StockInService
    {
        /// <summary>
        /// 根据焊材入库单Id获取入库单
        /// </summary>
        /// <param name="id">入库单ID</param>
        /// <returns>入库单</returns>
        public static Model.Weld_StockIn GetStockInById(string id)
        {
            // Returns null when no row has this id.
            return Funs.DB.Weld_StockIn.FirstOrDefault(e => e.StockInId == id);
        }

        /// <summary>
        ///  添加焊材入库单
        /// </summary>
        /// <param name="stockIn">焊材入库实体</param>
        public static void AddStockIn(Model.Weld_StockIn stockIn)
        {
            // Holding the context in db keeps the insert and SubmitChanges on the same object,
            // whatever Funs.DB returns on a later call.
            Model.SGGLDB db = Funs.DB;
            // Fields are copied into a fresh entity instead of inserting the caller's object;
            // IsSure and SureMan are not copied, so they start at their defaults until
            // WarrantybookSure sets them.
            Model.Weld_StockIn newStockIn = new Model.Weld_StockIn();
            // The id comes from the caller; nothing here generates one.
            newStockIn.StockInId = stockIn.StockInId;
            newStockIn.WeldId = stockIn.WeldId;
            newStockIn.Amount = stockIn.Amount;
            newStockIn.Weight = stockIn.Weight;
            newStockIn.RecycleAmount = stockIn.RecycleAmount;
            newStockIn.RecycleWeight = stockIn.RecycleWeight;
            newStockIn.Materialman = stockIn.Materialman;
            newStockIn.InStockDate = stockIn.InStockDate;
            newStockIn.IsReview = stockIn.IsReview;
            newStockIn.ReviewMan = stockIn.ReviewMan;
            newStockIn.ReviewDate = stockIn.ReviewDate;
            newStockIn.ReviewResult = stockIn.ReviewResult;
            newStockIn.AttachUrl = stockIn.AttachUrl;
            newStockIn.Warrantybook = stockIn.Warrantybook;
            newStockIn.HeartNo = stockIn.HeartNo;
            newStockIn.SupplierId = stockIn.SupplierId;
            newStockIn.UnitStoreId = stockIn.UnitStoreId;
            newStockIn.Flag = stockIn.Flag;
            newStockIn.UsingAmount = stockIn.UsingAmount;
            newStockIn.Number = stockIn.Number;
            db.Weld_StockIn.InsertOnSubmit(newStockIn);
            // The insert reaches the database only here; if SubmitChanges throws, the exception
            // goes to the caller and the row is not written.
            db.SubmitChanges();
        }

        /// <summary>
        ///  修改焊材入库单
        /// </summary>
        /// <param name="stockIn">焊材入库实体</param>
        public static void UpdateStockIn(Model.Weld_StockIn stockIn)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is fetched through db so that the assignments below are tracked by the same
            // context that SubmitChanges saves.
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockIn.StockInId);
            // An unknown id returns without error, so a caller cannot tell a skipped update from a
            // done one.
            if (newStockIn != null)
            {
                // Writes quantities and document fields but not Materialman, InStockDate,
                // ReviewMan, ReviewResult, Flag, UsingAmount or Number; ReviewDate is written here
                // while its reviewer and result are written only by UpdateStockInCheck.
                newStockIn.WeldId = stockIn.WeldId;
                newStockIn.Amount = stockIn.Amount;
                newStockIn.Weight = stockIn.Weight;
                // RecycleAmount is overwritten, replacing any running total that
                // UpdateStockInAmount and UpdateStockInUsingAmount have built up.
                newStockIn.RecycleAmount = stockIn.RecycleAmount;
                newStockIn.RecycleWeight = stockIn.RecycleWeight;
                newStockIn.IsReview = stockIn.IsReview;
                newStockIn.ReviewDate = stockIn.ReviewDate;
                newStockIn.AttachUrl = stockIn.AttachUrl;
                newStockIn.Warrantybook = stockIn.Warrantybook;
                newStockIn.HeartNo = stockIn.HeartNo;
                newStockIn.SupplierId = stockIn.SupplierId;
                newStockIn.UnitStoreId = stockIn.UnitStoreId;
                db.SubmitChanges();
            }
        }


        /// <summary>
        ///  修改焊材入库单
        /// </summary>
        /// <param name="stockIn">焊材入库实体</param>
        public static void UpdateStockIn1(Model.Weld_StockIn stockIn)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockIn.StockInId);
            if (newStockIn != null)
            {
                // Unlike UpdateStockIn, this leaves Amount, Weight, RecycleAmount and
                // RecycleWeight untouched, so descriptive fields can change without disturbing
                // quantities that other methods adjust.
                newStockIn.WeldId = stockIn.WeldId;
                newStockIn.IsReview = stockIn.IsReview;
                newStockIn.ReviewDate = stockIn.ReviewDate;
                newStockIn.AttachUrl = stockIn.AttachUrl;
                newStockIn.Warrantybook = stockIn.Warrantybook;
                newStockIn.HeartNo = stockIn.HeartNo;
                newStockIn.SupplierId = stockIn.SupplierId;
                newStockIn.UnitStoreId = stockIn.UnitStoreId;
                db.SubmitChanges();
            }
        }

        /// <summary>
        ///  修改焊材入库单附件路径
        /// </summary>
        /// <param name="stockInId"></param>
        /// <param name="attUrl"></param>
        public static void UpdateAttachFile(string stockInId,string attUrl)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // Only the attachment path changes; a null attUrl is stored as null.
                newStockIn.AttachUrl = attUrl;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改焊材入库单审核信息
        /// </summary>
        /// <param name="stockIn">焊材入库实体</param>
        public static void UpdateStockInCheck(Model.Weld_StockIn stockIn)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockIn.StockInId);
            if (newStockIn != null)
            {
                // Writes the three review columns only; IsReview keeps whatever AddStockIn or
                // UpdateStockIn stored.
                newStockIn.ReviewMan = stockIn.ReviewMan;
                newStockIn.ReviewDate = stockIn.ReviewDate;
                newStockIn.ReviewResult = stockIn.ReviewResult;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改使用焊材数量（领用数量）
        /// </summary>
        /// <param name="stockInId"></param>
        /// <param name="oneUsedAmount"></param>
        /// <param name="twoAmount"></param>
        public static void UpdateStockInUsingAmount(string stockInId, decimal? oneUsedAmount, decimal? twoAmount)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // Null counts as 0 so the first use starts a total. For example, UsingAmount null
                // and RecycleAmount 5, with oneUsedAmount 3 and twoAmount 2, give UsingAmount 3
                // and RecycleAmount 3.
                decimal? usingAmount = newStockIn.UsingAmount == null ? 0 : newStockIn.UsingAmount;
                decimal? oldTwoAmount = newStockIn.RecycleAmount == null ? 0 : newStockIn.RecycleAmount;
                // With decimal? arithmetic, a null oneUsedAmount or twoAmount makes the matching
                // result null instead of leaving the stored value as it was.
                newStockIn.UsingAmount = usingAmount + oneUsedAmount;
                // The recycled quantity drawn out is subtracted with no lower bound, so a
                // twoAmount larger than the stored amount leaves a negative RecycleAmount.
                newStockIn.RecycleAmount = oldTwoAmount - twoAmount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改回收焊材数量
        /// </summary>
        /// <param name="stockInId"></param>
        /// <param name="recycleAmount"></param>
        public static void UpdateStockInAmount(string stockInId, decimal recycleAmount)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // Adds to the stored total, with null treated as 0: a stored 4 plus recycleAmount
                // 1.5 gives 5.5.
                decimal? usedRecycleAmount = newStockIn.RecycleAmount == null ? 0 : newStockIn.RecycleAmount;
                newStockIn.RecycleAmount = usedRecycleAmount + recycleAmount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改回收焊材数量
        /// </summary>
        /// <param name="stockInId"></param>
        /// <param name="oldRecyclAmount"></param>
        /// <param name="newRecycleAmount"></param>
        public static void UpdateStockInAmount(string stockInId, decimal oldRecyclAmount,decimal newRecycleAmount)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                decimal? usedRecycleAmount = newStockIn.RecycleAmount == null ? 0 : newStockIn.RecycleAmount;
                // Replaces an earlier entry without recomputing from scratch: stored 5.5,
                // oldRecyclAmount 1.5 and newRecycleAmount 2 give 6. oldRecyclAmount must equal
                // what was added before, or the total drifts.
                newStockIn.RecycleAmount = usedRecycleAmount - oldRecyclAmount +newRecycleAmount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 质保书确认
        /// </summary>
        /// <param name="stockInId"></param>
        /// <param name="isSure"></param>
        /// <param name="sureMan"></param>
        public static void WarrantybookSure(string stockInId,bool? isSure,string sureMan)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // A null isSure is stored as null, not as false.
                newStockIn.IsSure = isSure;
                newStockIn.SureMan = sureMan;
                db.SubmitChanges();
            }
        }

        /// <summary>
        ///  删除焊材入库单
        /// </summary>
        /// <param name="stockInId">焊材入库单Id</param>
        public static void DeleteStockInById(string stockInId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // Deletes only this stock-in row; nothing here checks for other records that share
                // its WeldId.
                db.Weld_StockIn.DeleteOnSubmit(newStockIn);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊材id获取焊材入库记录
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static List<Model.Weld_StockIn> GetStockInListByWeldId(string weldId)
        {
            // Returns an empty list, not null, when the WeldId has no records.
            return (from x in Funs.DB.Weld_StockIn
                    where x.WeldId == weldId
                    select x).ToList();
        }

        /// <summary>
        /// 获取焊材入库记录有效条数
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static int GetStockInByWeldId(string weldId)
        {
            // Counts every row with this WeldId, with no filter on review or any other status, and
            // returns 0 when there are none.
            var q = from x in Funs.DB.Weld_StockIn
                    where x.WeldId == weldId
                    select x;
            return q.Count();
        }
    }
}
