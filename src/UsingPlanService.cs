/*
 * Manages welding-material requisition plans in the Weld_UsingPlan table. It covers creating a
 * plan, a full update, single-flag updates for submit, finish, cancel and confirm, delete, and
 * lookups by plan, weld material, welder and time slot. The write methods share one pattern: take
 * the context from Funs.DB once, find the row by UsingPlanId, change fields and call
 * SubmitChanges, doing nothing when the id is unknown. IsFullOrderTime and GetWelderCurTimePlan
 * both filter on a date plus an OrderTime slot string, but the first matches InPutDate and the
 * second OrderDate, so they can select different plans.
 */
using System;
using Model;
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    public static class UsingPlanService
    {
        /// <summary>
        /// 根据领料计划Id获取领料计划
        /// </summary>
        /// <param name="usingPlanId">领料计划ID</param>
        /// <returns>领料计划</returns>
        public static Model.Weld_UsingPlan GetUsingPlanById(string usingPlanId)
        {
            // Returns null when no plan has this id.
            return Funs.DB.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
        }

        /// <summary>
        ///  添加焊材领料计划
        /// </summary>
        /// <param name="usingPlan">焊材领料计划实体</param>
        public static void AddUsingPlan(Model.Weld_UsingPlan usingPlan)
        {
            Model.SGGLDB db = Funs.DB;
            // Each field is copied into a new entity; IsFinish, FinishMan and IsNeedConfirm are
            // not copied and keep their defaults until UpdateIsFinish, UpdateUsingPlanIsFinish or
            // UpdateIsNeedConfirm sets them.
            Model.Weld_UsingPlan newUsingPlan = new Model.Weld_UsingPlan();
            // The caller supplies UsingPlanId; nothing here generates one.
            newUsingPlan.UsingPlanId = usingPlan.UsingPlanId;
            newUsingPlan.WeldId = usingPlan.WeldId;
            newUsingPlan.ProjectId = usingPlan.ProjectId;
            newUsingPlan.UsePosition = usingPlan.UsePosition;
            newUsingPlan.TeamGroupId = usingPlan.TeamGroupId;
            newUsingPlan.STE_ID = usingPlan.STE_ID;
            newUsingPlan.STE_Name = usingPlan.STE_Name;
            newUsingPlan.Amount = usingPlan.Amount;
            newUsingPlan.UsingUnit = usingPlan.UsingUnit;
            newUsingPlan.UsingManOne = usingPlan.UsingManOne;
            newUsingPlan.UsingManTwo = usingPlan.UsingManTwo;
            newUsingPlan.InPutDate = usingPlan.InPutDate;
            newUsingPlan.OrderDate = usingPlan.OrderDate;
            newUsingPlan.OrderTime = usingPlan.OrderTime;
            newUsingPlan.CancelDate = usingPlan.CancelDate;
            newUsingPlan.IsCancel = usingPlan.IsCancel;
            newUsingPlan.CancelResult = usingPlan.CancelResult;
            newUsingPlan.IsSubmit = usingPlan.IsSubmit;
            newUsingPlan.InPutMan = usingPlan.InPutMan;
            newUsingPlan.IsSteelStru = usingPlan.IsSteelStru;
            db.Weld_UsingPlan.InsertOnSubmit(newUsingPlan);
            // If SubmitChanges throws, the exception goes to the caller and no plan is stored.
            db.SubmitChanges();
        }

        /// <summary>
        ///  修改焊材领料计划
        /// </summary>
        /// <param name="usingPlan">焊材领料计划实体</param>
        public static void UpdateUsingPlan(Model.Weld_UsingPlan usingPlan)
        {
            Model.SGGLDB db = Funs.DB;
            // Fetched through the same db that later submits, so the assignments below are saved.
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlan.UsingPlanId);
            if (newUsingPlan != null)
            {
                // Overwrites every field AddUsingPlan copies except the id, but not IsFinish,
                // FinishMan or IsNeedConfirm, so an edit keeps the finish and confirm state.
                newUsingPlan.WeldId = usingPlan.WeldId;
                newUsingPlan.ProjectId = usingPlan.ProjectId;
                newUsingPlan.UsePosition = usingPlan.UsePosition;
                newUsingPlan.TeamGroupId = usingPlan.TeamGroupId;
                newUsingPlan.STE_ID = usingPlan.STE_ID;
                newUsingPlan.STE_Name = usingPlan.STE_Name;
                newUsingPlan.Amount = usingPlan.Amount;
                newUsingPlan.UsingManOne = usingPlan.UsingManOne;
                newUsingPlan.UsingManTwo = usingPlan.UsingManTwo;
                newUsingPlan.UsingUnit = usingPlan.UsingUnit;
                newUsingPlan.InPutDate = usingPlan.InPutDate;
                newUsingPlan.OrderDate = usingPlan.OrderDate;
                newUsingPlan.OrderTime = usingPlan.OrderTime;
                newUsingPlan.CancelDate = usingPlan.CancelDate;
                newUsingPlan.IsCancel = usingPlan.IsCancel;
                newUsingPlan.CancelResult = usingPlan.CancelResult;
                // IsSubmit and IsCancel take the caller's values too, so an entity whose IsSubmit
                // is null writes null over a plan that was already submitted.
                newUsingPlan.IsSubmit = usingPlan.IsSubmit;
                newUsingPlan.InPutMan = usingPlan.InPutMan;
                newUsingPlan.IsSteelStru = usingPlan.IsSteelStru;
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 修改焊材领料计划提交状态
        /// </summary>
        /// <param name="usingPlanId"></param>
        public static void UpdateIsSubmit(string usingPlanId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (newUsingPlan != null)
            {
                // Only ever sets true; within this class only UpdateUsingPlan can change it back.
                newUsingPlan.IsSubmit =true;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改焊材领料计划完工状态
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <param name="finishMan"></param>
        public static void UpdateIsFinish(string usingPlanId,string finishMan)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (newUsingPlan != null)
            {
                // Records who finished the plan; UpdateUsingPlanIsFinish changes the flag without
                // touching FinishMan.
                newUsingPlan.FinishMan = finishMan;
                newUsingPlan.IsFinish = true;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改焊材领料计划取消状态
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <param name="cancelResult"></param>
        public static void UpdateIsCancel(string usingPlanId, string cancelResult)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (newUsingPlan != null)
            {
                newUsingPlan.CancelResult = cancelResult;
                newUsingPlan.IsCancel = true;
                // The cancel time comes from the local clock of the machine running this code, not
                // from the caller.
                newUsingPlan.CancelDate = DateTime.Now;
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 修改焊材领料计划完工状态
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <param name="isFinish"></param>
        public static void UpdateUsingPlanIsFinish(string usingPlanId, bool? isFinish)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (newUsingPlan != null)
            {
                // Also accepts false or null, so it can reopen a plan; FinishMan keeps its last
                // value.
                newUsingPlan.IsFinish = isFinish;
                db.SubmitChanges();
            }
        }

        /// <summary>
        ///  删除焊材领料计划
        /// </summary>
        /// <param name="usingPlanId">领料计划Id</param>
        public static void DeleteUsingPlanById(string usingPlanId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (newUsingPlan != null)
            {
                // Deletes only the plan row itself.
                db.Weld_UsingPlan.DeleteOnSubmit(newUsingPlan);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊材id获取领料记录
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static int GetUsingPlanByWeldId(string weldId)
        {
            // Counts the plans with this WeldId and returns 0 when there are none.
            var q = from x in Funs.DB.Weld_UsingPlan
                    where x.WeldId == weldId
                    select x;
            return q.Count();
        }


        /// <summary>
        /// 根据焊工Id获取焊工的领料计划
        /// </summary>
        /// <param name="welderId"></param>
        /// <returns></returns>
        public static List<Model.Weld_UsingPlan> GetUsingPlanByWelderId(string welderId)
        {
            // Matches UsingManOne only, so plans where the welder appears as UsingManTwo are not
            // returned; cancelled and finished plans are included.
            return (from x in Funs.DB.Weld_UsingPlan
                    where x.UsingManOne == welderId
                    select x).ToList();
        }


        /// <summary>
        /// 判断领料计划时间段已满4个
        /// </summary>
        /// <param name="inPutDate"></param>
        /// <param name="orderTime"></param>
        /// <returns></returns>
        public static bool IsFullOrderTime(DateTime? inPutDate, string orderTime)
        {
            bool flag = false;
            // Counts every plan with this input date and slot, cancelled ones included. InPutDate
            // must match exactly, so a value that carries a time of day matches only rows with
            // that same time.
            var q = from x in Funs.DB.Weld_UsingPlan
                    where x.InPutDate == inPutDate && x.OrderTime == orderTime
                    select x;
            // Four is the limit: with 3 plans the slot is still open, and a fourth booking makes
            // it full.
            if (q.Count()>=4)
            {
                flag = true;
            }
            return flag;
        }


        /// <summary>
        /// 获取焊工当前时间段的用材计划
        /// </summary>
        /// <param name="welderId"></param>
        /// <param name="orderDate"></param>
        /// <param name="orderTime"></param>
        /// <returns></returns>
        public static List<Weld_UsingPlan> GetWelderCurTimePlan(string welderId, DateTime? orderDate, string orderTime)
        {
            // Only plans whose IsCancel is exactly false match, so a plan whose IsCancel is still
            // null is left out; finished plans are still returned.
            return (from x in Funs.DB.Weld_UsingPlan
                    where x.UsingManOne == welderId && x.OrderDate == orderDate && x.OrderTime == orderTime && x.IsCancel == false
                    select x).ToList();
        }


        /// <summary>
        /// 修改领料计划是否需要确认状态
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <param name="isNeed"></param>
        public static void UpdateIsNeedConfirm(string usingPlanId, bool? isNeed)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan newPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (newPlan != null)
            {
                // A null isNeed is stored as null, separate from false.
                newPlan.IsNeedConfirm = isNeed;
                db.SubmitChanges();
            }
        }
    }
}
