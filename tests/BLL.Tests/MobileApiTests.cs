using System;
using System.Collections.Generic;
using System.Linq;
using BLL;
using BLL.API;
using Model;
using Model.APIItem;
using Xunit;

namespace BLL.Tests
{
    /// <summary>G2-G5: the mobile API's base lists, usage plans, joint upload and units by type.</summary>
    public class MobileApiTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }
        private static string NewCode() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        private static string NewProject(string code = null)
        {
            string id = NewId();
            Funs.DB.Base_Project.InsertOnSubmit(new Base_Project { ProjectId = id, ProjectCode = code ?? NewCode(), ProjectName = "项目" + id });
            Funs.DB.SubmitChanges();
            return id;
        }

        [Fact]
        public void ProjectsOfAUserOrWelderAreListedWithTheRedMarkForEachTrustType()
        {
            string user = NewId(), welder = NewId(), p1 = NewProject(), p2 = NewProject();
            Funs.DB.Project_User.InsertOnSubmit(new Project_User { ProjectUserId = NewId(), ProjectId = p1, UserId = user });
            Funs.DB.Project_Welder.InsertOnSubmit(new Project_Welder { ProjectId = p2, WED_ID = welder });
            Funs.DB.SubmitChanges();

            var plain = Assert.Single((List<BaseProjectItem>)APIBaseServices.baseProjectList(user, null).data);
            Assert.Equal(p1, plain.ProjectId);
            Assert.Null(plain.IsRed);
            Assert.Equal(p2, Assert.Single((List<BaseProjectItem>)APIBaseServices.baseProjectList(welder, "").data).ProjectId);

            Funs.DB.HJGL_CH_HotProessTrust.InsertOnSubmit(new HJGL_CH_HotProessTrust { HotProessTrustId = NewId(), IsPrint = false });
            Funs.DB.HJGL_CH_HardTestReport.InsertOnSubmit(new HJGL_CH_HardTestReport { HardTestReportId = NewId() });
            Funs.DB.HJGL_CH_Trust.InsertOnSubmit(new HJGL_CH_Trust { CH_TrustID = NewId() });
            Funs.DB.SubmitChanges();
            foreach (string type in new[] { "1", "2", "3" })
            {
                Assert.True(((List<BaseProjectItem>)APIBaseServices.baseProjectList(user, type).data)[0].IsRed);
            }
            Assert.Null(((List<BaseProjectItem>)APIBaseServices.baseProjectList(user, "9").data)[0].IsRed);
        }

        [Fact]
        public void BaseListsShowWeldsUnitsPositionsTeamsWeldersAndSteels()
        {
            string p = NewProject(), typeId = NewId(), weldId = NewId(), u1 = NewId(), u2 = NewId(), welder = NewId(), steel = NewId(), code = NewCode();
            var db = Funs.DB;
            db.Weld_WeldType.InsertOnSubmit(new Weld_WeldType { WeldTypeId = typeId, WeldUnit = "kg" });
            db.Weld_WeldInfo.InsertOnSubmit(new Weld_WeldInfo { WeldId = weldId, WeldCode = code, WeldName = "焊丝", WeldTypeId = typeId, ConvertValue = 2.5m });
            db.Base_Unit.InsertOnSubmit(new Base_Unit { UnitId = u1, UnitCode = code + "B", UnitName = "乙", IsMain = true });
            db.Base_Unit.InsertOnSubmit(new Base_Unit { UnitId = u2, UnitCode = code + "A", UnitName = "甲" });
            db.Base_Unit.InsertOnSubmit(new Base_Unit { UnitId = NewId(), UnitCode = code + "C", UnitName = "丙" });
            db.Project_Unit.InsertOnSubmit(new Project_Unit { ProjectUnitId = NewId(), ProjectId = p, UnitId = u1 });
            db.Project_Unit.InsertOnSubmit(new Project_Unit { ProjectUnitId = NewId(), ProjectId = p, UnitId = u2 });
            foreach (string pos in new[] { "管廊", "管廊", "塔区" })
                db.Weld_UsingPlan.InsertOnSubmit(new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = p, UsePosition = pos });
            db.Base_TeamGroup.InsertOnSubmit(new Base_TeamGroup { TeamGroupId = NewId(), ProjectId = p, UnitId = u1, TeamGroupCode = "2", TeamGroupName = "二班" });
            db.Base_TeamGroup.InsertOnSubmit(new Base_TeamGroup { TeamGroupId = NewId(), ProjectId = p, UnitId = u1, TeamGroupCode = "1", TeamGroupName = "一班" });
            db.Base_TeamGroup.InsertOnSubmit(new Base_TeamGroup { TeamGroupId = NewId(), ProjectId = p, UnitId = u2, TeamGroupCode = "3", TeamGroupName = "三班" });
            db.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder { WED_ID = welder, WED_Code = code, WED_Name = "王五", WED_TotalJoint = 7 });
            db.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = NewCode() });
            db.Project_Welder.InsertOnSubmit(new Project_Welder { ProjectId = p, WED_ID = welder });
            db.HJGL_BS_Steel.InsertOnSubmit(new HJGL_BS_Steel { STE_ID = steel, STE_Code = code, STE_Name = "20#", MaterialType = "碳钢" });
            db.SubmitChanges();

            var weld = ((List<WeldInfoItem>)APIBaseServices.weldInfoList().data).Single(x => x.WeldId == weldId);
            Assert.Equal("kg", weld.WeldUnit);
            Assert.Equal(2.5m, weld.ConvertValue);
            var units = (List<BaseUnitItem>)APIBaseServices.baseUnitList(p).data;
            Assert.Equal(new[] { "甲", "乙" }, units.Select(x => x.UnitName));
            Assert.True(units[1].IsMain);
            Assert.Equal(new[] { "塔区", "管廊" }, ((List<UsepositionItem>)APIBaseServices.usePositionList(p).data).Select(x => x.UsePosition).OrderBy(x => x));
            Assert.Equal(new[] { "一班", "二班" }, ((List<BaseTeamgroupItem>)APIBaseServices.baseTeamGroupList(p, u1).data).Select(x => x.TeamGroupName));
            var w = Assert.Single((List<WelderItem>)APIBaseServices.bsWelderList(p).data);
            Assert.Equal("王五", w.WED_Name);
            Assert.Equal(7, w.WED_TotalJoint);
            Assert.Equal("碳钢", ((List<BSteelItem>)APIBaseServices.bsSteelList().data).Single(x => x.STE_ID == steel).MaterialType);
        }

        [Fact]
        public void UsagePlansAreAddedListedByPageWithFiltersAndReadById()
        {
            string user = NewId(), p = NewProject(), w1 = NewId(), w2 = NewId(), welderA = NewId(), welderB = NewId(), unit = NewId(), team = NewId(), name = NewCode();
            var db = Funs.DB;
            db.Project_User.InsertOnSubmit(new Project_User { ProjectUserId = NewId(), ProjectId = p, UserId = user });
            db.Sys_User.InsertOnSubmit(new Sys_User { UserId = user, UserName = "录入人" });
            db.Weld_WeldInfo.InsertOnSubmit(new Weld_WeldInfo { WeldId = w1, WeldName = name, WeldSpec = "Φ3.2" });
            db.Weld_WeldInfo.InsertOnSubmit(new Weld_WeldInfo { WeldId = w2, WeldName = "其他" });
            db.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder { WED_ID = welderA, WED_Name = "焊工甲" });
            db.Base_Unit.InsertOnSubmit(new Base_Unit { UnitId = unit, UnitName = "施工单位" });
            db.Base_TeamGroup.InsertOnSubmit(new Base_TeamGroup { TeamGroupId = team, TeamGroupName = "一班" });
            db.SubmitChanges();

            DateTime d1 = new DateTime(2024, 5, 1, 8, 0, 0), d2 = d1.AddDays(1);
            Func<string, string, bool, DateTime, UsingPlanItem> plan = (weld, welder, cancel, date) => new UsingPlanItem { ProjectId = p, WeldId = weld, UsingManOne = welder, IsCancel = cancel, OrderTime = "上午", OrderDate = date, UsingUnit = unit, InPutMan = user, TeamGroupId = team, Amount = 1 };
            APIWeldServices.addUsingPlan(plan(w1, welderA, false, d1));
            APIWeldServices.addUsingPlan(plan(w1, welderA, false, d1));
            Assert.DoesNotContain(new SGGLDB(Funs.ConnString).Weld_UsingPlan.Where(x => x.ProjectId == p), x => x.IsNeedConfirm == true);
            APIWeldServices.addUsingPlan(plan(w2, welderA, true, d1));
            APIWeldServices.addUsingPlan(plan(w2, welderB, false, d2));
            var ctx = new SGGLDB(Funs.ConnString);
            var plans = ctx.Weld_UsingPlan.Where(x => x.ProjectId == p).ToList();
            Assert.Equal(3, plans.Count(x => x.IsNeedConfirm == true));
            string last = plans.Single(x => x.OrderDate == d2).UsingPlanId, cancelled = plans.Single(x => x.IsCancel == true).UsingPlanId;
            ctx.Weld_UsingMat.InsertOnSubmit(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = p, UsingPlanId = last });
            ctx.SubmitChanges();

            Func<string, string, string, int, int, string[]> list = (weldName, confirm, state, page, size) =>
                ((List<UsingPlanItem>)APIWeldServices.usingPlanList(weldName, confirm, user, state, page, size).data).Select(x => x.WeldId + (x.UsingPlanId == last ? "last" : x.UsingPlanId == cancelled ? "cancelled" : "")).OrderBy(x => x).ToArray();
            Assert.Equal(4, list(null, null, null, 0, 10).Length);
            Assert.Equal(new[] { w1, w1 }, list(name.Substring(2), null, null, 0, 10));
            Assert.Equal(3, list(null, "1", null, 0, 10).Length);
            Assert.Equal(new[] { w1, w1 }, list(null, null, "0", 0, 10));
            Assert.Equal(new[] { w2 + "last" }, list(null, null, "1", 0, 10));
            Assert.Equal(new[] { w2 + "cancelled" }, list(null, null, "2", 0, 10));
            Assert.Equal(new[] { w2 + "last" }, list(null, null, null, 1, 3));

            var first = ((List<UsingPlanItem>)APIWeldServices.usingPlanList(null, null, user, "0", 0, 1).data)[0];
            Assert.Equal(new[] { name, "Φ3.2", "焊工甲", "施工单位", "录入人", "一班" }, new[] { first.WeldName, first.WeldSpec, first.UsingManOneName, first.UsingUnitName, first.InPutManName, first.TeamGroupName });
            var byId = (UsingPlanItem)APIWeldServices.getUsingPlanById(cancelled).data;
            Assert.Equal("项目" + p, byId.ProjectName);
            Assert.Equal(new[] { "其他", "焊工甲", "一班" }, new[] { byId.WeldName, byId.UsingManOneName, byId.TeamGroupName });

            byId.Amount = 5;
            APIWeldServices.addUsingPlan(byId);
            Assert.Equal(5, new SGGLDB(Funs.ConnString).Weld_UsingPlan.Single(x => x.UsingPlanId == cancelled).Amount);
        }

        [Fact]
        public void WelderQualificationIsCheckedForEachSteelType()
        {
            string welder = NewId();
            DateTime past = DateTime.Now.AddDays(-1);
            Funs.DB.HJGL_BS_WelderQualifiedProject.InsertOnSubmit(new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welder, MaterialType = "FeI,FeII", LimitDate = past });
            Funs.DB.HJGL_BS_WelderQualifiedProject.InsertOnSubmit(new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welder, MaterialType = "Q235", LimitDate = past, IsSteelStru = true });
            Funs.DB.SubmitChanges();

            Assert.Equal(true, APIWeldServices.welderQueIsPass(welder, "FeI,FeII", false).data);
            Assert.Equal(false, APIWeldServices.welderQueIsPass(welder, "FeI,FeIII", false).data);
            Assert.Equal(false, APIWeldServices.welderQueIsPass(welder, "FeI", true).data);
            Assert.Equal(true, APIWeldServices.welderQueIsPass(NewId(), "FeI", true).data);
        }

        [Fact]
        public void UnitsOfAProjectAreListedByTypeAndAnUnknownCodeGivesNull()
        {
            string code = NewCode(), p = NewProject(code);
            foreach (var u in new[] { new { Code = "2", Type = "1" }, new { Code = "1", Type = "1,3" }, new { Code = "3", Type = "2" } })
            {
                string id = NewId();
                Funs.DB.Base_Unit.InsertOnSubmit(new Base_Unit { UnitId = id, UnitCode = code + u.Code, UnitName = "单位" + u.Code, Email = u.Code + "@x.test" });
                Funs.DB.Project_Unit.InsertOnSubmit(new Project_Unit { ProjectUnitId = NewId(), ProjectId = p, UnitId = id, UnitType = u.Type });
            }
            Funs.DB.SubmitChanges();

            var units = APIUnitInfoService.getUnitByProjectIdUnitType(code, "1");
            Assert.Equal(new[] { "单位1", "单位2" }, units.Select(x => x.UnitName));
            Assert.Equal("1@x.test", units[0].Email);
            Assert.Equal(3, APIUnitInfoService.getUnitByProjectIdUnitType(code, "").Count);
            Assert.Null(APIUnitInfoService.getUnitByProjectIdUnitType(NewCode(), "1"));
        }
    }
}
