/*
 * Exercises the pipeline and joint services against a live database. Each test creates rows under
 * fresh Guid ids, calls the services' static methods (imported with using static), then reads the
 * rows back to check what was stored. Reads go through Stored, a new SGGLDB context on
 * Funs.ConnString, so they see submitted data rather than entities cached in the shared Funs.DB
 * context. Reference rows the tests depend on, such as test types and weld reports, are queued on
 * Funs.DB and submitted before the calls that use their ids. The four tests cover pipeline and
 * joint add, update and delete, inspection write-backs onto one joint, and welder usage counts.
 */
using System;
using System.Linq;
using BLL;
using Model;
using Xunit;
using static BLL.HJGL_PW_IsoInfoService;
using static BLL.HJGL_PW_JointInfoService;

namespace BLL.Tests
{
    /// <summary>Pipelines and joints, their write-backs and usage counts.</summary>
    public class JointTests
    {
        /// <summary>
        /// Fresh Guid ids keep each test's rows apart from rows written by other tests or runs, so
        /// lookups by project, pipeline or code find only this test's data.
        /// </summary>
        private static string NewId() { return Guid.NewGuid().ToString(); }

        /// <summary>
        /// Returns null when no joint has that id, which the delete assertions rely on.
        /// </summary>
        private static HJGL_PW_JointInfo Stored(string jotId) { return new SGGLDB(Funs.ConnString).HJGL_PW_JointInfo.FirstOrDefault(x => x.JOT_ID == jotId); }

        /// <summary>
        /// Every joint starts with status "5". The optional callback sets further fields before
        /// AddJointInfo stores the joint, and the generated id is returned for later lookups.
        /// </summary>
        private static string AddJoint(string project, string iso, string no, Action<HJGL_PW_JointInfo> set = null)
        {
            var j = new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = project, ISO_ID = iso, JOT_JointNo = no, JOT_JointStatus = "5" };
            if (set != null) set(j);
            AddJointInfo(j);
            return j.JOT_ID;
        }

        [Fact]
        public void PipelineIsAddedCheckedUpdatedAndDeletedWithItsJoints()
        {
            string project = NewId(), iso = NewId(), area = NewId();
            AddIsoInfo(new HJGL_PW_IsoInfo { ISO_ID = iso, ProjectId = project, BAW_ID = area, ISO_IsoNo = "L-1" });
            // The existence check finds L-1 when a different id is passed and does not find it
            // when the pipeline's own id is passed, so the id names the row to leave out of the
            // check.
            Assert.True(IsExistIsoInfoCode("L-1", project, NewId()));
            Assert.False(IsExistIsoInfoCode("L-1", project, iso));

            // The update carries a different ProjectId, yet the lookup under the original project
            // still finds the renumbered pipeline: the number changes and the project stays.
            UpdateIsoInfo(new HJGL_PW_IsoInfo { ISO_ID = iso, ProjectId = NewId(), BAW_ID = area, ISO_IsoNo = "L-2" });
            Assert.Equal(iso, GetIsoInfoByIsoNo("L-2", project).ISO_ID);

            string jot = AddJoint(project, iso, "1");
            // The joint is found through the project, the pipeline's BAW_ID area, the pipeline
            // number and the joint number together.
            Assert.Equal(jot, GetJointInfoByJointNoAndIsoNoAndBAW_ID(project, area, "L-2", "1").JOT_ID);
            // Deleting the pipeline also removes its joints, as the null read of jot shows.
            DeleteIsoInfo(iso);
            Assert.Null(GetIsoInfoByIsoInfoId(iso));
            Assert.Null(Stored(jot));
        }

        [Fact]
        public void JointsAreAddedUpdatedCheckedAndDeleted()
        {
            string project = NewId(), iso = NewId();
            string jot = AddJoint(project, iso, "12");
            // AddJointInfo stores status "100" whatever status the caller set; AddJoint passed
            // "5".
            Assert.Equal("100", Stored(jot).JOT_JointStatus);

            // Added from an extraction: each call gets a new id and keeps the given status.
            var fetched = new HJGL_PW_JointInfo { JOT_ID = jot, ProjectId = project, ISO_ID = iso, JOT_JointNo = "13", JOT_JointStatus = "5" };
            AddJointInfoFatch(fetched);
            AddJointInfoFatch(fetched);
            // Both rows got ids other than jot and kept status "5", so repeated calls with the
            // same object insert duplicates rather than overwrite the existing joint.
            Assert.Equal(2, new SGGLDB(Funs.ConnString).HJGL_PW_JointInfo.Count(x => x.ISO_ID == iso && x.JOT_JointNo == "13" && x.JOT_ID != jot && x.JOT_JointStatus == "5"));

            // Passing null as the excluded id counts the joint itself; passing its own id leaves
            // it out.
            Assert.True(IsExistJointInfoCode(project, "12", iso, null));
            Assert.False(IsExistJointInfoCode(project, "12", iso, jot));

            // UpdateJointInfo changes the number but leaves the stored status at "100" despite the
            // "9" given. UpdateExportJoint then overwrites the diameter and adds the schedule.
            UpdateJointInfo(new HJGL_PW_JointInfo { JOT_ID = jot, ISO_ID = iso, JOT_JointNo = "14", JOT_JointStatus = "9", JOT_Dia = 60.3m });
            UpdateExportJoint(new HJGL_PW_JointInfo { JOT_ID = jot, JOT_Dia = 88.9m, JOT_Sch = "40" });
            var updated = Stored(jot);
            Assert.Equal(new object[] { "14", "100", 88.9m, "40" }, new object[] { updated.JOT_JointNo, updated.JOT_JointStatus, updated.JOT_Dia, updated.JOT_Sch });

            // A fixed joint's number gets one trailing G; a delete takes it off.
            UpdateJointNoAddG(jot, "固定", "Add");
            // The second Add finds the G already there, so the number stays 14G, not 14GG.
            UpdateJointNoAddG(jot, "固定", "Add");
            // GetJointInfoByJOTNO returns the matching joint number as a string, not the entity.
            Assert.Equal("14G", GetJointInfoByJOTNO(iso, "14G"));
            UpdateJointNoAddG(jot, "固定", "Delete");
            Assert.Equal("14", Stored(jot).JOT_JointNo);

            DeleteJointInfo(jot);
            Assert.Null(Stored(jot));
        }

        [Fact]
        public void TrustFilmCheckStateRepairAndHeatWriteBacksReachTheJoint()
        {
            string rt = NewId(), ut = NewId(), paut = NewId();
            // PAUT shares UT's ultrasonic system type but has its own code. The assertions show
            // that write-backs follow the type id given, filling PAUT fields and leaving
            // UT_TrustCode null.
            Funs.DB.HJGL_BS_NDTType.InsertAllOnSubmit(new[] {
                new HJGL_BS_NDTType { NDT_ID = rt, NDT_Code = "RT", NDT_Name = "射线检测", SysType = "射线检测" },
                new HJGL_BS_NDTType { NDT_ID = ut, NDT_Code = "UT", NDT_Name = "超声波检测", SysType = "超声波检测" },
                new HJGL_BS_NDTType { NDT_ID = paut, NDT_Code = "PAUT", NDT_Name = "相控阵超声检测", SysType = "超声波检测" } });
            Funs.DB.SubmitChanges();
            string jot = AddJoint(NewId(), NewId(), "1");
            DateTime day = new DateTime(2024, 5, 6);

            // A trust write-back stores the point ratio, the trust code and the date on the
            // joint's fields for that test type.
            JointTrustWriteBack(jot, rt, "5%", "RT-01", day, "待检测");
            JointTrustWriteBack(jot, paut, "5%", "PA-01", day, "待检测");
            JointFileNumWriteBack(jot, 4);
            // Films A, B and C are appended one by one. Deleting B leaves "A,C" and a repair count
            // of 2, so the count follows the list.
            foreach (var film in new[] { "A", "B", "C" }) WriteBackRT1RepairFilmAndNum(jot, film);
            DeleteWriteBackRT1RepairFilmAndNum(jot, "B");
            // State code "4" is stored as the text "待返修" on the UT field, while PAUT keeps the
            // "待检测" given at its trust.
            JointCheckStateWriteBack(jot, ut, "4");
            // true stamps HotResultDate; the false call near the end of the test clears it back to
            // null.
            WriteBackHotProessResultOKAndDate(jot, true);
            var j = Stored(jot);
            Assert.Equal(new object[] { "5%", "RT-01", day, "PA-01", null, 4, 2, "A,C", "待返修", "待检测" },
                new object[] { j.PointType, j.RT_TrustCode, j.RT_TrustDate, j.PAUT_TrustCode, j.UT_TrustCode, j.RT_FilmNum, j.RT1_RepairFilmNum, j.RT1_RepairFilm, j.UT_States, j.PAUT_States });
            Assert.NotNull(j.HotResultDate);

            // Back to state 1 restarts radiography: repair films and the feedback date are cleared.
            JointRTFeedbackDateWriteBack(jot, rt, day);
            Assert.Equal(day, Stored(jot).RTFeedbackDate);
            // The state text for "1" is "待检测", the same text the trust write-back stored for PAUT.
            JointCheckStateWriteBack(jot, rt, "1");
            WriteBackHotProessResultOKAndDate(jot, false);
            j = Stored(jot);
            Assert.Equal(new object[] { "待检测", null, null, null, null }, new object[] { j.RT_States, j.RTFeedbackDate, j.RT1_RepairFilm, j.RT1_RepairFilmNum, j.HotResultDate });
        }

        [Fact]
        public void UsageCountsDailyDiameterLimitAndCodeStrings()
        {
            string project = NewId(), iso = NewId(), welder = NewId(), ste = NewId(), wme = NewId();
            string report = NewId(), otherDay = NewId();
            DateTime day = new DateTime(2024, 3, 1);
            // Joints are tied to a day through their DReportID. The second report sits one day
            // later, so its joint must be left out of the day's total.
            Funs.DB.HJGL_BO_WeldReportMain.InsertOnSubmit(new HJGL_BO_WeldReportMain { DReportID = report, JOT_WeldDate = day });
            Funs.DB.HJGL_BO_WeldReportMain.InsertOnSubmit(new HJGL_BO_WeldReportMain { DReportID = otherDay, JOT_WeldDate = day.AddDays(1) });
            Funs.DB.SubmitChanges();

            // With no joints that day the total is null and the limit is not reached.
            Assert.Null(GetWelderDN(project, welder, day));
            Assert.False(GetWelderLimitDN(project, welder, day));

            // Joint a names the welder as both floor and cell welder and is counted once in the
            // total. Joint b counts through the cell role only, and c belongs to the next day's
            // report and is excluded: 25 + 30 = 55.
            string a = AddJoint(project, iso, "1", j => { j.DReportID = report; j.JOT_FloorWelder = welder; j.JOT_CellWelder = welder; j.JOT_DoneDin = 25m; j.STE_ID = ste; j.WME_ID = wme; });
            string b = AddJoint(project, iso, "2", j => { j.DReportID = report; j.JOT_CellWelder = welder; j.JOT_DoneDin = 30m; j.STE_ID2 = ste; });
            AddJoint(project, iso, "3", j => { j.DReportID = otherDay; j.JOT_FloorWelder = welder; j.JOT_DoneDin = 40m; });
            Assert.Equal(55m, GetWelderDN(project, welder, day));
            // 55 is under the limit; adding d's 5 reaches 60, where GetWelderLimitDN turns true.
            Assert.False(GetWelderLimitDN(project, welder, day));
            // d is a floor-welder joint. With it there are three floor joints (a, c, d) and two
            // cell joints (a, b) for the usage counts below.
            AddJoint(project, iso, "4", j => { j.DReportID = report; j.JOT_FloorWelder = welder; j.JOT_DoneDin = 5m; });
            Assert.Equal(60m, GetWelderDN(project, welder, day));
            Assert.True(GetWelderLimitDN(project, welder, day));

            // The counts that guard deleting a steel, a welder or a weld method.
            Assert.Equal(new[] { 1, 1, 3, 2, 1, 0 }, new[] {
                GetJointInfoBySTEID(ste), GetJointInfoBySTEID2(ste),
                GetJointInfoByFloorWelder(welder), GetJointInfoByCellWelder(welder),
                GetJointInfoByWMEID(wme), GetJointInfoByWMEID(NewId()) });

            // The bar-delimited codes 1 and 4 become their names, joined by a comma.
            Assert.Equal("预热,消应力热处理", ConvertProessTypes("|1|4|"));
            // Joint ids become joint numbers in the order given (b then a), and the trailing comma
            // adds no entry.
            Assert.Equal("2,1", ConvertJointCodeString(b + "," + a + ","));
        }
    }
}
