/*
 * Serves weld usage plan records through static methods. Each method opens its own SGGLDB context
 * on Funs.ConnString and returns a ResponeData wrapper. The listing method builds a filtered query
 * over Weld_UsingPlan, limited to the caller's projects, and runs it. It then applies more filters
 * and paging in memory, and fills display names with one lookup per item; the single-plan read
 * fills the same fields for one record. The qualification check compares comma-separated material
 * types against unexpired qualification rows. The save method inserts or updates a plan, then
 * flags every plan sharing its welder, order date and order time once there are more than two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using BLL;
using System.Web;
using System.Data;
using Model;
using System.Data.Linq;
using Model.APIItem;

namespace BLL.API
{
    /// <summary>
    /// Holds no state of its own; results are new UsingPlanItem objects filled field by field,
    /// built before the context is disposed.
    /// </summary>
    public class APIWeldServices
    {
        /// <summary>
        /// Lists plans visible to userId, oldest OrderDate first, then pages the result. useState
        /// "0" keeps uncancelled plans with no Weld_UsingMat row, "1" keeps plans that have one,
        /// "2" keeps cancelled plans, and any other value leaves state unfiltered. page is
        /// zero-based.
        /// </summary>
        public static ResponeData usingPlanList(string weldName, string needConfirm, string userId, string useState, int page, int pageSize)
        {
            ResponeData result = new ResponeData();
            using (var db = new Model.SGGLDB(Funs.ConnString))
            {
                // A user sees a project's plans if joined through Project_User or listed as a
                // welder through Project_Welder; an id appearing in both lists twice, which does
                // not change the Contains test.
                List<string> projectids = new List<string>();
                var joinprojects = db.Project_User.Where(x => x.UserId == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(joinprojects);

                var welderprojects = db.Project_Welder.Where(x => x.WED_ID == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(welderprojects);

                // usingPlan stays a query here; every Where below is composed into it and nothing
                // runs until the ToList at the ordering step.
                var usingPlan = db.Weld_UsingPlan.Where(x => projectids.Contains(x.ProjectId));
                List<string> planinNotSubmit = new List<string>();
                if (!string.IsNullOrEmpty(useState))
                {
                    switch (useState)
                    {
                        // For "0", the Weld_UsingMat plan ids are only collected here; they are
                        // excluded later in the loop, not in the query.
                        case "0": usingPlan = usingPlan.Where(x => x.IsCancel.Value == false);
                            var pendingIds = db.Weld_UsingMat.Where(x => projectids.Contains(x.ProjectId)).Select(x => x.UsingPlanId).ToList();
                            planinNotSubmit.AddRange(pendingIds);
                            break;
                        case "1":
                            // For "1" the query itself is not narrowed; the loop below keeps only
                            // plans whose id is in this list.
                            var submitIds = db.Weld_UsingMat.Where(x => projectids.Contains(x.ProjectId)).Select(x => x.UsingPlanId).ToList();
                            planinNotSubmit.AddRange(submitIds);
                            break;
                        case "2":usingPlan = usingPlan.Where(x => x.IsCancel.Value == true); break;
                    }
                }

                List<string> weldIds = new List<string>();
                if (!string.IsNullOrEmpty(weldName))
                {
                    // weldIds is kept because the loop below checks each plan against it again; it
                    // stays empty when weldName is empty.
                    weldIds = db.Weld_WeldInfo.Where(x => x.WeldName.Contains(weldName)).Select(x => x.WeldId).ToList();
                    usingPlan = usingPlan.Where(x => weldIds.Contains(x.WeldId));
                }

                // Any non-empty needConfirm, even "false", restricts the list to plans with
                // IsNeedConfirm true.
                if (!string.IsNullOrEmpty(needConfirm))
                {
                    usingPlan = usingPlan.Where(x => x.IsNeedConfirm == true);
                }

                List<UsingPlanItem> items = new List<UsingPlanItem>();
                var lists = usingPlan.OrderBy(x => x.OrderDate).ToList();
                if (lists.Count > 0)
                {
                    foreach (var model in lists)
                    {
                        // A plan whose WeldId is not among the matched weld ids is skipped.
                        // Example: weldName "A" matching welds w1 and w2 drops a plan on w3.
                        if (!string.IsNullOrEmpty(weldName))
                        {
                            bool isexit = false;
                            foreach (string wid in weldIds)
                            {
                                if (wid == model.WeldId)
                                {
                                    isexit = true;
                                }
                            }
                            if (!isexit)
                            {
                                continue;
                            }
                        }

                        // With useState "1", only plans found in the Weld_UsingMat id list reach
                        // the output; if that list is empty, every plan is skipped and the result
                        // is empty.
                        if (useState == "1")
                        {
                            bool exit = false;
                            foreach (string planid in planinNotSubmit)
                            {
                                if (planid == model.UsingPlanId)
                                {
                                    exit = true;
                                }
                            }
                            if (!exit)
                            {
                                continue;
                            }
                        }
                        // With useState "0", plans found in the Weld_UsingMat list are dropped; an
                        // empty list drops nothing, so all uncancelled plans remain.
                        if (useState == "0" && planinNotSubmit.Count() > 0)
                        {
                            bool exit = false;
                            foreach (string planid in planinNotSubmit)
                            {
                                if (planid == model.UsingPlanId)
                                {
                                    exit = true;
                                }
                            }
                            if (exit)
                            {
                                continue;
                            }
                        }

                        UsingPlanItem item = new UsingPlanItem();
                        item.UsingPlanId = model.UsingPlanId;
                        item.WeldId = model.WeldId;
                        item.ProjectId = model.ProjectId;
                        item.UsePosition = model.UsePosition;
                        item.Amount = model.Amount;
                        item.UsingManOne = model.UsingManOne;
                        item.UsingManTwo = model.UsingManTwo;
                        item.InPutDate = model.InPutDate;
                        item.CancelDate = model.CancelDate;
                        item.IsCancel = model.IsCancel;
                        item.FinishMan = model.FinishMan;
                        item.OrderTime = model.OrderTime;
                        item.OrderDate = model.OrderDate;
                        item.CancelResult = model.CancelResult;
                        item.IsSubmit = model.IsSubmit;
                        item.UsingUnit = model.UsingUnit;
                        item.IsNeedConfirm = model.IsNeedConfirm;
                        item.InPutMan = model.InPutMan;
                        item.IsSteelStru = model.IsSteelStru;
                        item.TeamGroupId = model.TeamGroupId;
                        item.STE_ID = model.STE_ID;
                        item.IsFinish = model.IsFinish;
                        item.STE_Name = model.STE_Name;

                        items.Add(item);
                    }
                }

                // Paging is done in memory after all filtering. Example: page 2 with pageSize 10
                // skips 20 items and returns items 21 to 30, or fewer near the end. A page past
                // the end gives an empty list.
                items = items.Skip(page * pageSize).Take(pageSize).ToList();
                // Names are filled only for the page being returned, each by its own query. A
                // referenced row that does not exist leaves the matching name fields unset.
                foreach (UsingPlanItem item in items)
                {

                    if (!string.IsNullOrEmpty(item.ProjectId))
                    {
                        var project = db.Base_Project.Where(x => x.ProjectId == item.ProjectId).FirstOrDefault();
                        if (project != null)
                        {
                            item.ProjectName = project.ProjectName;
                            item.ProjectCode = project.ProjectCode;
                        }
                    }

                    if (!string.IsNullOrEmpty(item.WeldId))
                    {
                        var weldInfo = db.Weld_WeldInfo.Where(x => x.WeldId == item.WeldId).FirstOrDefault();
                        if (weldInfo != null)
                        {
                            item.WeldName = weldInfo.WeldName;
                            item.WeldSpec = weldInfo.WeldSpec;
                        }

                        if (weldInfo != null && !string.IsNullOrEmpty(weldInfo.WeldTypeId))
                        {
                            var weldType = db.Weld_WeldType.Where(x => x.WeldTypeId == weldInfo.WeldTypeId).FirstOrDefault();                      
                        }
                    }

                    if (!string.IsNullOrEmpty(item.UsingManOne))
                    {
                        // Both welder names come from HJGL_BS_Welder by WED_ID, while InPutMan
                        // below is resolved through Sys_User instead.
                        item.UsingManOneName = db.HJGL_BS_Welder.Where(x => x.WED_ID == item.UsingManOne).Select(x => x.WED_Name).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(item.UsingManTwo))
                    {
                        item.UsingManTwoName = db.HJGL_BS_Welder.Where(x => x.WED_ID == item.UsingManTwo).Select(x => x.WED_Name).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(item.UsingUnit))
                    {
                        item.UsingUnitName = db.Base_Unit.Where(x => x.UnitId == item.UsingUnit).Select(x => x.UnitName).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(item.InPutMan))
                    {
                        item.InPutManName = db.Sys_User.Where(x => x.UserId == item.InPutMan).Select(x => x.UserName).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(item.TeamGroupId))
                    {
                        item.TeamGroupName = db.Base_TeamGroup.Where(x => x.TeamGroupId == item.TeamGroupId).Select(x => x.TeamGroupName).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(item.TeamGroupId))
                    {
                        item.TeamGroupName = db.Base_TeamGroup.Where(x => x.TeamGroupId == item.TeamGroupId).Select(x => x.TeamGroupName).FirstOrDefault();
                    }
                }

                // The list is returned even when empty; no code or message is set on success.
                result.data = items;
            }
            return result;
        }

        /// <summary>
        /// Loads one plan and fills the same name and code fields as the listing, with the same
        /// per-field lookups.
        /// </summary>
        public static ResponeData getUsingPlanById(string usingPlanId)
        {
            ResponeData result = new ResponeData();
            using (var db = new Model.SGGLDB(Funs.ConnString))
            {
                Weld_UsingPlan plan = db.Weld_UsingPlan.Where(x => x.UsingPlanId == usingPlanId).FirstOrDefault(); 
                // A missing plan sets code to 0 with a not-found message and leaves data unset.
                if (plan == null)
                {
                    result.code = 0;
                    result.message = "使用计划不存在";
                    return result;
                }
                UsingPlanItem planItem = new UsingPlanItem();
                planItem.UsingPlanId = plan.UsingPlanId;
                planItem.WeldId = plan.WeldId;
                planItem.ProjectId = plan.ProjectId;
                planItem.UsePosition = plan.UsePosition;
                planItem.Amount = plan.Amount;
                planItem.UsingManOne = plan.UsingManOne;
                planItem.UsingManTwo = plan.UsingManTwo;
                planItem.InPutDate = plan.InPutDate;
                planItem.CancelDate = plan.CancelDate;
                planItem.IsCancel = plan.IsCancel;
                planItem.FinishMan = plan.FinishMan;
                planItem.OrderTime = plan.OrderTime;
                planItem.OrderDate = plan.OrderDate;
                planItem.CancelResult = plan.CancelResult;
                planItem.IsSubmit = plan.IsSubmit;
                planItem.UsingUnit = plan.UsingUnit;
                planItem.IsNeedConfirm = plan.IsNeedConfirm;
                planItem.InPutMan = plan.InPutMan;
                planItem.IsSteelStru = plan.IsSteelStru;
                planItem.TeamGroupId = plan.TeamGroupId;
                planItem.STE_ID = plan.STE_ID;
                planItem.IsFinish = plan.IsFinish;
                planItem.STE_Name = plan.STE_Name; 

                if (!string.IsNullOrEmpty(planItem.ProjectId))
                {
                    var project = db.Base_Project.Where(x => x.ProjectId == planItem.ProjectId).FirstOrDefault();
                    if (project != null)
                    {
                        planItem.ProjectName = project.ProjectName;
                        planItem.ProjectCode = project.ProjectCode;
                    }
                }

                if (!string.IsNullOrEmpty(planItem.WeldId))
                {
                    var weldInfo = db.Weld_WeldInfo.Where(x => x.WeldId == planItem.WeldId).FirstOrDefault();
                    if (weldInfo != null)
                    {
                        planItem.WeldName = weldInfo.WeldName;
                        planItem.WeldSpec = weldInfo.WeldSpec;
                    }

                    if (weldInfo != null && !string.IsNullOrEmpty(weldInfo.WeldTypeId))
                    {
                        var weldType = db.Weld_WeldType.Where(x => x.WeldTypeId == weldInfo.WeldTypeId).FirstOrDefault();
                    }
                }

                if (!string.IsNullOrEmpty(planItem.UsingManOne))
                {
                    planItem.UsingManOneName = db.HJGL_BS_Welder.Where(x => x.WED_ID == planItem.UsingManOne).Select(x => x.WED_Name).FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(planItem.UsingManTwo))
                {
                    planItem.UsingManTwoName = db.HJGL_BS_Welder.Where(x => x.WED_ID == planItem.UsingManTwo).Select(x => x.WED_Name).FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(planItem.UsingUnit))
                {
                    planItem.UsingUnitName = db.Base_Unit.Where(x => x.UnitId == planItem.UsingUnit).Select(x => x.UnitName).FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(planItem.InPutMan))
                {
                    planItem.InPutManName = db.Sys_User.Where(x => x.UserId == planItem.InPutMan).Select(x => x.UserName).FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(planItem.TeamGroupId))
                {
                    planItem.TeamGroupName = db.Base_TeamGroup.Where(x => x.TeamGroupId == planItem.TeamGroupId).Select(x => x.TeamGroupName).FirstOrDefault();
                }
                result.data = planItem;
            }
            return result;
        }
        
        /// <summary>
        /// Reports data true only if every comma-separated entry of steelType appears inside the
        /// MaterialType of at least one qualification of the welder whose LimitDate is still in the
        /// future.
        /// </summary>
        public static ResponeData welderQueIsPass(string welderId, string steelType, bool isSteelStru)
        {
            ResponeData result = new ResponeData();
            result.data = true;
            using (var db = new Model.SGGLDB(Funs.ConnString))
            {
                var welderQues = new List<HJGL_BS_WelderQualifiedProject>();
                // For steel structure work all unexpired qualifications count. Otherwise only
                // those with IsSteelStru false or null count.
                if (isSteelStru)
                {
                    welderQues = db.HJGL_BS_WelderQualifiedProject.Where(x => x.WED_ID == welderId && x.LimitDate > DateTime.Now).ToList();
                }
                else
                {
                    welderQues = db.HJGL_BS_WelderQualifiedProject.Where(x => x.WED_ID == welderId && x.LimitDate > DateTime.Now && (x.IsSteelStru == false || x.IsSteelStru == null)).ToList();
                }
               
                string[] types = steelType.Split(',');
                foreach(string type in types)
                {
                    // The match is a substring test. Example: steelType "A,B" against one
                    // qualification with MaterialType "A,C" passes "A" but fails "B", so data
                    // becomes false. Checking continues after a failure, but the result stays
                    // false.
                    if (!welderQues.Any(item => item.MaterialType.Contains(type)))
                    {
                        result.data = false;
                    }
                }
               
            }
            return result;
        }

        /// <summary>
        /// Saves a plan. An empty UsingPlanId creates a new record with a fresh GUID and the
        /// current time as OrderDate; otherwise the stored record is updated, or code 0 is returned
        /// if it does not exist.
        /// </summary>
        public static ResponeData addUsingPlan(UsingPlanItem usingPlan)
        {
            ResponeData result = new ResponeData();
            using (var db = new Model.SGGLDB(Funs.ConnString))
            {
                Weld_UsingPlan plan = new Weld_UsingPlan();
                if (string.IsNullOrEmpty(usingPlan.UsingPlanId))
                {
                    plan.UsingPlanId = Guid.NewGuid().ToString();
                    plan.OrderDate = DateTime.Now;
                    // InsertOnSubmit only queues the new entity; the field copy below still
                    // applies to it before SubmitChanges writes it.
                    db.Weld_UsingPlan.InsertOnSubmit(plan);
                }
                else
                {
                    plan = db.Weld_UsingPlan.Where(x => x.UsingPlanId == usingPlan.UsingPlanId).FirstOrDefault();
                    if (plan == null)
                    {
                        result.code = 0;
                        result.message = "使用计划不存在";
                        return result;
                    }
                }
                plan.WeldId = usingPlan.WeldId;
                plan.ProjectId = usingPlan.ProjectId;
                plan.UsePosition = usingPlan.UsePosition;
                plan.Amount = usingPlan.Amount;
                plan.UsingManOne = usingPlan.UsingManOne;
                plan.UsingManTwo = usingPlan.UsingManTwo;
                plan.InPutDate = usingPlan.InPutDate;
                plan.CancelDate = usingPlan.CancelDate;
                plan.IsCancel = usingPlan.IsCancel;
                plan.FinishMan = usingPlan.FinishMan;
                plan.OrderTime = usingPlan.OrderTime;
                // A null OrderDate from the caller keeps the stored date, or the creation time for
                // a new plan, so the plan always has an order date for the count below.
                plan.OrderDate = usingPlan.OrderDate ?? plan.OrderDate;
                plan.CancelResult = usingPlan.CancelResult;
                plan.IsSubmit = usingPlan.IsSubmit;
                plan.UsingUnit = usingPlan.UsingUnit;
                plan.IsNeedConfirm = usingPlan.IsNeedConfirm;
                plan.InPutMan = usingPlan.InPutMan;
                plan.IsSteelStru = usingPlan.IsSteelStru;
                plan.TeamGroupId = usingPlan.TeamGroupId;
                plan.STE_ID = usingPlan.STE_ID;
                plan.IsFinish = usingPlan.IsFinish;
                plan.STE_Name = usingPlan.STE_Name;
                // Saving first lets the following query see this plan, so it is counted with the
                // welder's other plans.
                db.SubmitChanges();

                //判断当前日期下，该焊工是否超出下单次数，如果超出则下达确认通知单

                var weldPlanList = db.Weld_UsingPlan.Where(x => x.UsingManOne == usingPlan.UsingManOne && x.OrderTime == usingPlan.OrderTime && x.OrderDate==plan.OrderDate).ToList();
                // More than two plans for the same first welder, order date and order time marks
                // all of them as needing confirmation. Example: a third plan in one slot gives a
                // count of 3, and all three are flagged and saved again.
                if(weldPlanList.Count > 2)
                {
                    foreach(Weld_UsingPlan item in weldPlanList)
                    {
                        item.IsNeedConfirm = true;
                    }
                    db.SubmitChanges();
                }
            }
            return result;
        }
    }
}
