/*
 * Tests the mobile API services against the database. Each test inserts the base rows it needs
 * through Insert, calls an API method, casts the returned data to its item type and checks the
 * fields and order the API produces. Projects come from NewProject with a fresh code, so results
 * can be narrowed to this test's rows. The tests cover project lists with their red marks, base
 * lists, usage plans with paging, filters and welder qualification checks, joint upload with its
 * derived fields and guards, and units by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLL.API;
using Model;
using Model.APIItem;
using Xunit;

namespace BLL.Tests
{
    /// <summary>The mobile API's base lists, usage plans, joint upload and units by type.</summary>
    public class MobileApiTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }
        /// <summary>
        /// A unique code starting with T.
        /// </summary>
        private static string NewCode() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        private static void Insert(params object[] rows)
        {
            // GetTable picks the table from each row's runtime type, so one call can insert rows
            // of different kinds, and all of them are submitted together at the end.
            foreach (object row in rows) Funs.DB.GetTable(row.GetType()).InsertOnSubmit(row);
            Funs.DB.SubmitChanges();
        }

        private static string NewProject(string code = null)
        {
            string id = NewId();
            // ProjectName is "项目" plus the id, which the ProjectName of getUsingPlanById is later
            // checked against.
            Insert(new Base_Project { ProjectId = id, ProjectCode = code ?? NewCode(), ProjectName = "项目" + id });
            return id;
        }

        [Fact]
        public void ProjectsOfAUserOrWelderAreListedWithTheRedMarkForEachTrustType()
        {
            string user = NewId(), welder = NewId(), p1 = NewProject(), p2 = NewProject();
            // The user reaches p1 through Project_User and the welder reaches p2 through
            // Project_Welder, and each sees only its own project.
            Insert(new Project_User { ProjectUserId = NewId(), ProjectId = p1, UserId = user }, new Project_Welder { ProjectId = p2, WED_ID = welder });
            // The returned data is cast to the list type, and type selects which red mark is
            // worked out.
            Func<string, string, List<BaseProjectItem>> list = (id, type) => (List<BaseProjectItem>)APIBaseServices.baseProjectList(id, type).data;

            var plain = Assert.Single(list(user, null));
            Assert.Equal(p1, plain.ProjectId);
            // With no type, IsRed is left null rather than false.
            Assert.Null(plain.IsRed);
            Assert.Equal(p2, Assert.Single(list(welder, "")).ProjectId);

            // Only the project's own unprinted trusts and reports mark it red.
            Insert(new HJGL_CH_HotProessTrust { HotProessTrustId = NewId(), ProjectId = p2, IsPrint = false }, new HJGL_CH_HardTestReport { HardTestReportId = NewId(), ProjectId = p2 }, new HJGL_CH_Trust { CH_TrustID = NewId(), ProjectId = p2 });
            // p2 now has one HJGL_CH_HotProessTrust with IsPrint false, one HJGL_CH_HardTestReport
            // and one HJGL_CH_Trust, and each of types 1, 2 and 3 marks the welder's p2 red.
            Assert.All(new[] { "1", "2", "3" }, t => Assert.True(list(welder, t)[0].IsRed));
            // The user's p1 has none of those rows, so its mark stays null.
            Assert.All(new[] { "1", "2", "3" }, t => Assert.Null(list(user, t)[0].IsRed));
            // An unknown type leaves the mark null.
            Assert.Null(list(welder, "9")[0].IsRed);
        }

        [Fact]
        public void BaseListsShowWeldsUnitsPositionsTeamsWeldersAndSteels()
        {
            string p = NewProject(), typeId = NewId(), weldId = NewId(), u1 = NewId(), u2 = NewId(), welder = NewId(), steel = NewId(), code = NewCode();
            // Units are inserted with codes ending in B then A and names 乙 then 甲, and both are
            // linked to the project.
            Insert(new Weld_WeldType { WeldTypeId = typeId, WeldUnit = "kg" }, new Weld_WeldInfo { WeldId = weldId, WeldCode = code, WeldTypeId = typeId },
                new Base_Unit { UnitId = u1, UnitCode = code + "B", UnitName = "乙" }, new Base_Unit { UnitId = u2, UnitCode = code + "A", UnitName = "甲" },
                new Project_Unit { ProjectUnitId = NewId(), ProjectId = p, UnitId = u1 }, new Project_Unit { ProjectUnitId = NewId(), ProjectId = p, UnitId = u2 },
                new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = p, UsePosition = "管廊" }, new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = p, UsePosition = "塔区" },
                new Base_TeamGroup { TeamGroupId = NewId(), ProjectId = p, UnitId = u1, TeamGroupCode = "2", TeamGroupName = "二班" }, new Base_TeamGroup { TeamGroupId = NewId(), ProjectId = p, UnitId = u1, TeamGroupCode = "1", TeamGroupName = "一班" },
                new HJGL_BS_Welder { WED_ID = welder, WED_Code = code, WED_Name = "王五", WED_TotalJoint = 7 }, new Project_Welder { ProjectId = p, WED_ID = welder },
                new HJGL_BS_Steel { STE_ID = steel, STE_Code = code, MaterialType = "碳钢" });

            // WeldUnit comes from the weld's type row, not from the weld row.
            Assert.Equal("kg", ((List<WeldInfoItem>)APIBaseServices.weldInfoList().data).Single(x => x.WeldId == weldId).WeldUnit);
            // The unit coded A comes first, although it was linked second.
            Assert.Equal(new[] { "甲", "乙" }, ((List<BaseUnitItem>)APIBaseServices.baseUnitList(p).data).Select(x => x.UnitName));
            // The two positions come from usage plans; the test sorts them because it does not fix
            // their order.
            Assert.Equal(new[] { "塔区", "管廊" }, ((List<UsepositionItem>)APIBaseServices.usePositionList(p).data).Select(x => x.UsePosition).OrderBy(x => x));
            // Teams are inserted with code 2 first, and the list returns code 1 first.
            Assert.Equal(new[] { "一班", "二班" }, ((List<BaseTeamgroupItem>)APIBaseServices.baseTeamGroupList(p, u1).data).Select(x => x.TeamGroupName));
            // Only the welder linked to the project is listed, with its name and total joints.
            var w = Assert.Single((List<WelderItem>)APIBaseServices.bsWelderList(p).data);
            Assert.Equal(new object[] { "王五", 7 }, new object[] { w.WED_Name, w.WED_TotalJoint });
            Assert.Equal("碳钢", ((List<BSteelItem>)APIBaseServices.bsSteelList().data).Single(x => x.STE_ID == steel).MaterialType);
        }

        [Fact]
        public void UsagePlansAreAddedListedByPageWithFiltersReadByIdAndWeldersChecked()
        {
            string user = NewId(), p = NewProject(), w1 = NewId(), w2 = NewId(), welderA = NewId(), unit = NewId(), team = NewId(), name = NewCode();
            Insert(new Project_User { ProjectUserId = NewId(), ProjectId = p, UserId = user }, new Sys_User { UserId = user, UserName = "录入人" },
                new Weld_WeldInfo { WeldId = w1, WeldName = name }, new Weld_WeldInfo { WeldId = w2, WeldName = "其他" },
                new HJGL_BS_Welder { WED_ID = welderA, WED_Name = "焊工甲" }, new Base_Unit { UnitId = unit, UnitName = "施工单位" }, new Base_TeamGroup { TeamGroupId = team, TeamGroupName = "一班" });

            // A welder's third plan for the same date and time marks all three to be confirmed.
            DateTime d1 = new DateTime(2024, 5, 1, 8, 0, 0), d2 = d1.AddDays(1);
            // Every plan uses the same project, slot, unit, recorder and team; only the weld,
            // welder, cancel flag and date vary.
            Func<string, string, bool, DateTime, UsingPlanItem> plan = (weld, welder, cancel, date) => new UsingPlanItem { ProjectId = p, WeldId = weld, UsingManOne = welder, IsCancel = cancel, OrderTime = "上午", OrderDate = date, UsingUnit = unit, InPutMan = user, TeamGroupId = team };
            APIWeldServices.addUsingPlan(plan(w1, welderA, false, d1));
            // Two plans for one welder and slot are not yet enough to need confirmation.
            APIWeldServices.addUsingPlan(plan(w1, welderA, false, d1));
            Assert.DoesNotContain(new SGGLDB(Funs.ConnString).Weld_UsingPlan.Where(x => x.ProjectId == p), x => x.IsNeedConfirm == true);
            // This third plan for welderA on d1 is cancelled yet still counts, and it makes all
            // three plans need confirmation.
            APIWeldServices.addUsingPlan(plan(w2, welderA, true, d1));
            // Another welder on the next day, whose plan stays unflagged.
            APIWeldServices.addUsingPlan(plan(w2, NewId(), false, d2));
            var plans = new SGGLDB(Funs.ConnString).Weld_UsingPlan.Where(x => x.ProjectId == p).ToList();
            Assert.Equal(3, plans.Count(x => x.IsNeedConfirm == true));
            string last = plans.Single(x => x.OrderDate == d2).UsingPlanId, cancelled = plans.Single(x => x.IsCancel == true).UsingPlanId;
            // A usage row against the last plan is what state filter "1" later selects.
            Insert(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = p, UsingPlanId = last });

            // Each result is shown as "last", "cancelled" or its weld name and then sorted, so the
            // assertions do not depend on the API's order.
            Func<string, string, string, int, int, string[]> list = (weldName, confirm, state, page, size) =>
                ((List<UsingPlanItem>)APIWeldServices.usingPlanList(weldName, confirm, user, state, page, size).data).Select(x => x.UsingPlanId == last ? "last" : x.UsingPlanId == cancelled ? "cancelled" : x.WeldName).OrderBy(x => x).ToArray();
            Assert.Equal(4, list(null, null, null, 0, 10).Length);
            // The weld name filter matches part of the name: dropping its first two characters
            // still finds both w1 plans.
            Assert.Equal(new[] { name, name }, list(name.Substring(2), null, null, 0, 10));
            Assert.Equal(3, list(null, "1", null, 0, 10).Length);
            // State "0" gives the two plans with no usage and no cancel, "1" the plan with usage,
            // and "2" the cancelled one.
            Assert.Equal(new[] { name, name }, list(null, null, "0", 0, 10));
            Assert.Equal(new[] { "last" }, list(null, null, "1", 0, 10));
            Assert.Equal(new[] { "cancelled" }, list(null, null, "2", 0, 10));
            // Pages start at 0, so page 1 of size 3 holds just the fourth plan, which is the last
            // one.
            Assert.Equal(new[] { "last" }, list(null, null, null, 1, 3));

            var byId = (UsingPlanItem)APIWeldServices.getUsingPlanById(cancelled).data;
            // Each id on the plan is resolved to its display name.
            Assert.Equal(new[] { "项目" + p, "其他", "焊工甲", "施工单位", "录入人", "一班" }, new[] { byId.ProjectName, byId.WeldName, byId.UsingManOneName, byId.UsingUnitName, byId.InPutManName, byId.TeamGroupName });

            // Each steel type must be covered by one of the welder's valid qualifications; steel
            // structure ones count only when asked, expired ones never.
            DateTime past = DateTime.Now.AddDays(-1), future = DateTime.Now.AddDays(1);
            Insert(new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welderA, MaterialType = "FeI,FeII", LimitDate = future },
                new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welderA, MaterialType = "Q235", LimitDate = future, IsSteelStru = true },
                new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welderA, MaterialType = "FeIII", LimitDate = past });
            Func<string, string, bool, bool> pass = (id, types, stru) => (bool)APIWeldServices.welderQueIsPass(id, types, stru).data;
            // FeI,FeII is covered; FeIII has only an expired qualification; Q235 counts only when
            // steel structure is asked for; a welder with no qualifications fails.
            Assert.Equal(new[] { true, false, true, false, false }, new[] { pass(welderA, "FeI,FeII", false), pass(welderA, "FeI,FeIII", false), pass(welderA, "FeI,Q235", true), pass(welderA, "Q235", false), pass(NewId(), "FeI", true) });
        }

        [Fact]
        public void JointsAreUploadedAloneAndInABatchOntoNewAndExistingJoints()
        {
            string code = NewCode(), p = NewProject(code), iso = NewId(), steel = NewId(), joty = NewId();
            // The pipeline supplies the inspection rate, level and heat-treatment types that the
            // uploaded joint takes. Two joint types share a name and differ only in ProjectSoft,
            // and the Control row gives a size for diameter 508.
            Insert(new HJGL_PW_IsoInfo { ISO_ID = iso, ProjectId = p, ISO_IsoNo = code, IsHot = "1", IsHotType = "1,2", Joty_C_Rate = "20%", Joty_C_Level = "II" }, new HJGL_BS_Steel { STE_ID = steel, STE_Code = code },
                new HJGL_BS_JointType { JOTY_ID = NewId(), JOTY_Name = code, JOTY_Group = "2", ProjectSoft = "1" }, new HJGL_BS_JointType { JOTY_ID = joty, JOTY_Name = code, JOTY_Group = "2", ProjectSoft = "2" },
                new HJGL_BS_Control { ControlId = NewId(), Dia = 508, Size = 20 });

            // The pipeline number carries a trailing space and still finds the pipeline, and
            // STE_Name1 matches the steel by its code.
            Func<string, decimal?, string, JointInfoItem> item = (no, dia, attr) => new JointInfoItem { ProjectCode = code, ISO_IsoNo = code + " ", JOT_JointNo = no, InstallationName = "装置", STE_Name1 = code, JOTY_Name = code, JST_Name = code, WME_Name = code, JOT_JointAttribute = attr, Dia = dia, Sch = "STD" };
            APIJointInfoService.SaveJointInfo(item("1", 508, "其他"));
            var j = new SGGLDB(Funs.ConnString).HJGL_PW_JointInfo.Single(x => x.ISO_ID == iso);
            // Both steel fields take the one steel and the joint type with ProjectSoft "2" is
            // chosen. Rate and level come from the pipeline, "其他" is stored as "活动", and
            // ProessTypes is the pipeline's "1,2". The description is built from diameter and
            // schedule, and diameter 508 gets size 20 and the special flag.
            Assert.Equal(new object[] { steel, steel, joty, "20%", "II", "活动", "1,2", "Φ508×STD", 20m, true },
                new object[] { j.STE_ID, j.STE_ID2, j.JOTY_ID, j.NDTR_ID, j.JOT_QualifiedLevel, j.JOT_JointAttribute, j.ProessTypes, j.JOT_JointDesc, j.JOT_Size, j.IsSpecial });

            // Onto the existing joint 1 (no size for 89, not special) and a new joint 2.
            APIJointInfoService.SaveBatchJointInfo(new List<JointInfoItem> { item("1", 89, "固定"), item("2", null, "固定") });
            var joints = new SGGLDB(Funs.ConnString).HJGL_PW_JointInfo.Where(x => x.ISO_ID == iso).OrderBy(x => x.JOT_JointNo).ToList();
            // Joint 1 keeps its id and is updated in place. With no Control row for 89, the size
            // is null and the flag false.
            Assert.Equal(new object[] { j.JOT_ID, 89m, null, false, "固定", "Φ89×STD" }, new object[] { joints[0].JOT_ID, joints[0].JOT_Dia, joints[0].JOT_Size, joints[0].IsSpecial, joints[0].JOT_JointAttribute, joints[0].JOT_JointDesc });
            // With no diameter, no description is built.
            Assert.Null(joints[1].JOT_JointDesc);

            // A joint with a heat-treatment trust item, or in a closed batch, is left as it is.
            string batch = NewId();
            Insert(new HJGL_CH_HotProessTrustItem { HotProessTrustItemId = NewId(), JOT_ID = joints[0].JOT_ID }, new HJGL_BO_Batch { BatchId = batch, BatchIsClosed = true },
                new HJGL_BO_BatchDetail { BatchDetailId = NewId(), BatchId = batch, JOT_ID = joints[1].JOT_ID });
            // Both joints would get diameter 600, but neither changes.
            APIJointInfoService.SaveBatchJointInfo(new List<JointInfoItem> { item("1", 600, "固定"), item("2", 600, "固定") });
            Assert.DoesNotContain(new SGGLDB(Funs.ConnString).HJGL_PW_JointInfo.Where(x => x.ISO_ID == iso), x => x.JOT_Dia == 600);
        }

        [Fact]
        public void UnitsOfAProjectAreListedByTypeAndAnUnknownCodeGivesNull()
        {
            string code = NewCode(), p = NewProject(code);
            // Each string is the unit code suffix and its UnitType: unit 2 has type 1, unit 1 has
            // types 1 and 3, and unit 3 has type 2.
            foreach (string u in new[] { "2:1", "1:1,3", "3:2" })
            {
                string id = NewId(), c = u.Substring(0, 1);
                Insert(new Base_Unit { UnitId = id, UnitCode = code + c, UnitName = "单位" + c, Email = c + "@x.test" }, new Project_Unit { ProjectUnitId = NewId(), ProjectId = p, UnitId = id, UnitType = u.Substring(2) });
            }

            // The first argument is the project code, not its id. Type 1 matches unit 2's "1" and
            // unit 1's "1,3", and unit 1 is listed first although it was inserted second.
            var units = APIUnitInfoService.getUnitByProjectIdUnitType(code, "1");
            Assert.Equal(new[] { "单位1", "单位2" }, units.Select(x => x.UnitName));
            Assert.Equal("1@x.test", units[0].Email);
            // An empty type returns all three units.
            Assert.Equal(3, APIUnitInfoService.getUnitByProjectIdUnitType(code, "").Count);
            // An unknown project code gives null rather than an empty list.
            Assert.Null(APIUnitInfoService.getUnitByProjectIdUnitType(NewCode(), "1"));
        }
    }
}
