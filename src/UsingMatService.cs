/*
 * Reads, creates, updates and deletes Weld_UsingMat records through the data context from Funs.DB,
 * using LINQ to SQL's pending-change model: changes are staged on the context and then written by
 * SubmitChanges. The update, flag and single-delete methods first look the record up by UsingMatId
 * and do nothing when no record matches. GetUsingAmountSum totals Amount for one UsingPlanId, and
 * the lookups by key and by plan return null when nothing matches.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    ///  使用焊材
    /// </summary>
   public static class UsingMatService
    {
        /// <summary>
        /// 获取使用焊材信息
        /// </summary>
        /// <param name="usingMatId">主键</param>
        /// <returns></returns>
        public static Model.Weld_UsingMat GetUsingMatById(string usingMatId)
        {
            // Returns null when no record has this key.
            return Funs.DB.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
        }

        /// <summary>
        /// 增加使用焊材信息
        /// </summary>
        /// <param name="usingMat">使用焊材对象</param>
        public static void AddUsingMat(Model.Weld_UsingMat usingMat)
        {
            Model.SGGLDB db = Funs.DB;
            // The new entity is built from the listed fields only. IsClose, IsOnTime,
            // IsWelderConfirm and IsStoreManConfirm are not copied, so the new record holds
            // whatever a new Weld_UsingMat has for them.
            Model.Weld_UsingMat newUsingMat = new Model.Weld_UsingMat
            {
                UsingMatId = usingMat.UsingMatId,
                ProjectId=usingMat.ProjectId,
                UsePosition = usingMat.UsePosition,
                WeldId = usingMat.WeldId,
                UsingPlanId=usingMat.UsingPlanId,
                Amount = usingMat.Amount,
                TwoAmount = usingMat.TwoAmount,
                UsingMan = usingMat.UsingMan,
                UsingDate = usingMat.UsingDate,
                StoreMan = usingMat.StoreMan,
                Warrantybook = usingMat.Warrantybook,
                Number = usingMat.Number,
                StockInId = usingMat.StockInId,
                ReturnMatTop = usingMat.ReturnMatTop,
            };
            // InsertOnSubmit only stages the row; SubmitChanges writes it.
            db.Weld_UsingMat.InsertOnSubmit(newUsingMat);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改使用焊材信息
        /// </summary>
        /// <param name="usingMat">使用焊材对象</param>
        public static void UpdateUsingMat(Model.Weld_UsingMat usingMat)
        {
            Model.SGGLDB db = Funs.DB;
            // UsingMatId is the lookup key and is not changed. The close, on-time and confirmation
            // flags are also left as stored; separate methods set them.
            Model.Weld_UsingMat newUsingMat = db.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMat.UsingMatId);
            if (newUsingMat != null)
            {
                newUsingMat.ProjectId = usingMat.ProjectId;
                newUsingMat.UsePosition = usingMat.UsePosition;
                newUsingMat.WeldId = usingMat.WeldId;
                newUsingMat.UsingPlanId = usingMat.UsingPlanId;
                newUsingMat.Amount = usingMat.Amount;
                newUsingMat.TwoAmount = usingMat.TwoAmount;
                newUsingMat.UsingMan = usingMat.UsingMan;
                newUsingMat.UsingDate = usingMat.UsingDate;
                newUsingMat.StoreMan = usingMat.StoreMan;
                newUsingMat.Warrantybook = usingMat.Warrantybook;
                newUsingMat.Number = usingMat.Number;
                newUsingMat.StockInId = usingMat.StockInId;
                newUsingMat.ReturnMatTop = usingMat.ReturnMatTop;
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 关闭使用材料
        /// </summary>
        /// <param name="usingMatId"></param>
        /// <param name="isClose"></param>
        public static void UsingMatIsColse(string usingMatId, bool isClose)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingMat newUsingMat = db.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
            if (newUsingMat != null)
            {
                // Only IsClose is changed; every other field keeps its stored value.
                newUsingMat.IsClose = isClose;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 使用材料是否准时
        /// </summary>
        /// <param name="usingMatId"></param>
        /// <param name="isOnTime"></param>
        public static void UsingMatIsOnTime(string usingMatId,bool isOnTime)
        {
            Model.Weld_UsingMat newUsingMat = Funs.DB.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
            if (newUsingMat != null)
            {
                // Only IsOnTime is changed, and only for an existing record.
                newUsingMat.IsOnTime = isOnTime;
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 焊工确认
        /// </summary>
        /// <param name="usingMatId"></param>
        /// <param name="isConfirm"></param>
        public static void WelderConfirm(string usingMatId, bool isConfirm)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingMat newUsingMat = db.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
            if (newUsingMat != null)
            {
                // Welder confirmation sets IsStoreManConfirm to the same value. StoreManConfirm,
                // by contrast, changes only that second flag.
                newUsingMat.IsWelderConfirm = isConfirm;
                newUsingMat.IsStoreManConfirm = isConfirm;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 仓库确认
        /// </summary>
        /// <param name="usingMatId"></param>
        /// <param name="isConfirm"></param>
        public static void StoreManConfirm(string usingMatId, bool isConfirm)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingMat newUsingMat = db.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
            if (newUsingMat != null)
            {
                newUsingMat.IsStoreManConfirm = isConfirm;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据主键删除使用焊材信息
        /// </summary>
        /// <param name="usingMatId">主键</param>
        public static void DeleteUsingMatById(string usingMatId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingMat newUsingMat = db.Weld_UsingMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
            if (newUsingMat != null)
            {
                // A key that matches no record leaves the table unchanged.
                db.Weld_UsingMat.DeleteOnSubmit(newUsingMat);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 获取领料数量总和
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static decimal GetUsingAmountSum(string usingPlanId)
        {
            Model.SGGLDB db = Funs.DB;
            decimal sum = 0;
            var getInComes = from x in db.Weld_UsingMat where x.UsingPlanId == usingPlanId select x;
            // The Count check keeps Sum off an empty set: LINQ to SQL turns an empty SUM into
            // null, which cannot become a non-nullable decimal. A null Amount counts as 0, so
            // amounts 2.5, null and 1 give 3.5.
            if (getInComes.Count() > 0)
            {
                sum = getInComes.Sum(e => e.Amount ?? 0);
            }
            
            return sum;
        }


        /// <summary>
        /// 根据焊工ID删除焊工使用的材料
        /// </summary>
        /// <param name="welderId">焊工主键</param>
        /// <param name="projectId">项目Id</param>
        public static void DeleteUsingMatByWelderIdProjectId(string welderId, string projectId)
        {
            Model.SGGLDB db = Funs.DB;
            // The welder is matched through UsingMan, within the given project. ToList never
            // returns null, so the check always passes; with no matches, the empty list stages no
            // deletes.
            var getItem = (from x in db.Weld_UsingMat where x.UsingMan == welderId && x.ProjectId==projectId select x).ToList();
            if (getItem != null)
            {
                db.Weld_UsingMat.DeleteAllOnSubmit(getItem);
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 根据领料单获取领料材料信息
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static Model.Weld_UsingMat GetUsingMatByPlanId(string usingPlanId)  
        {
            // No ordering is applied, so when one plan has several records, which one comes back
            // is not defined.
            return Funs.DB.Weld_UsingMat.Where(x => x.UsingPlanId == usingPlanId).FirstOrDefault();
        }
    }
}
