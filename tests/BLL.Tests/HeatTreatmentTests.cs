/*
 * Tests the heat-treatment trust, result and record services and the hardness report and result
 * services, each through a short alias of its static class. Fixture joints are written straight
 * into the LINQ to SQL context from Funs.DB, and trusts and items are then built through the
 * services on top of them. Many assertions read the joint row again after a write-back or a
 * delete, since deleting a trust, result, record or report is expected to clear what was written
 * onto the joint. Fresh GUIDs for projects, pipelines and joints keep each test's lookups apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLL;
using Model;
using Xunit;
using Trust = BLL.HJGL_CH_HotProessTrustService;
using Result = BLL.HJGL_CH_HotProessResultService;
using Record = BLL.HJGL_HotProessManageEditService;
using Report = BLL.HJGL_CH_HardTestReportService;
using HardResult = BLL.HJGL_CH_HardTestResultService;
using Joints = BLL.HJGL_PW_JointInfoService;

namespace BLL.Tests
{
    /// <summary>Heat-treatment trusts, results and records; hardness reports and results.</summary>
    public class HeatTreatmentTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }

        /// <summary>A pipeline of a new project with joints J1.. of steel "20#"; the last one has no pipeline.</summary>
        private static List<HJGL_PW_JointInfo> NewJoints(int count, out string projectId, out string isoId)
        {
            // Fixtures bypass the services: the steel, pipeline and joints are queued on the
            // context and written by the single SubmitChanges below.
            var db = Funs.DB;
            string p = projectId = NewId(), iso = isoId = NewId(), steId = NewId();
            // The steel code is "S" plus the first 8 characters of its id, while the name "20#" is
            // what the trust items are later expected to show.
            db.HJGL_BS_Steel.InsertOnSubmit(new HJGL_BS_Steel { STE_ID = steId, STE_Code = "S" + steId.Substring(0, 8), STE_Name = "20#" });
            db.HJGL_PW_IsoInfo.InsertOnSubmit(new HJGL_PW_IsoInfo { ISO_ID = isoId, ProjectId = projectId, ISO_IsoNo = "ISO-1" });
            // Joints are numbered from 1, and only those with i < count get the pipeline. For
            // example, count 3 gives J1 and J2 on the pipeline and J3 with none.
            var joints = Enumerable.Range(1, count).Select(i => new HJGL_PW_JointInfo
            {
                JOT_ID = NewId(), ProjectId = p, ISO_ID = i < count ? iso : null, STE_ID = steId, JOT_JointNo = "J" + i, JOT_JointDesc = "D" + i
            }).ToList();
            db.HJGL_PW_JointInfo.InsertAllOnSubmit(joints);
            db.SubmitChanges();
            return joints;
        }

        /// <summary>
        /// Adds a trust header and one item per given joint, each item with ProessTypes "1|4", and
        /// returns the trust id.
        /// </summary>
        private static string NewTrust(string projectId, string code, params string[] jotIds)
        {
            string trustId = NewId();
            Trust.AddCH_HotProessTrust(new HJGL_CH_HotProessTrust { HotProessTrustId = trustId, ProjectId = projectId, HotProessTrustCode = code });
            foreach (var jotId in jotIds)
            {
                Trust.AddCH_HotProessTrustItem(new HJGL_CH_HotProessTrustItem { HotProessTrustId = trustId, JOT_ID = jotId, ProessTypes = "1|4" });
            }
            return trustId;
        }

        [Fact]
        public void HotProessTrustIsMadeFromJointListAndDeletedWithItems()
        {
            var j = NewJoints(3, out string projectId, out _);
            // Entries are split by '|', and the second carries ",H1,R1" after its joint id. J3,
            // the joint with no pipeline, is expected to be left out, and R1 is expected to be
            // appended to the joint number, giving J2R1.
            var items = Trust.GetHotProessTrustAddItem(j[0].JOT_ID + "|" + j[1].JOT_ID + ",H1,R1|" + j[2].JOT_ID);
            Assert.Equal(new[] { "J1", "J2R1" }, items.Select(x => x.JOT_JointNo).ToArray());
            // H1 is expected in HardTestResultId, and STE_Code is expected to carry the steel's
            // name "20#" rather than its code.
            Assert.Equal(new[] { "ISO-1", "D2", "20#", "H1" }, new[] { items[1].ISO_IsoNo, items[1].JOT_JointDesc, items[1].STE_Code, items[1].HardTestResultId });

            string trustId = NewTrust(projectId, "HT-1");
            foreach (var item in items)
            {
                Trust.AddCH_HotProessTrustItem(new HJGL_CH_HotProessTrustItem { HotProessTrustId = trustId, JOT_ID = item.JOT_ID, ProessTypes = "1|4", HardRepairMark = item.HardRepairMark });
                // Each joint gets a trust date and a trust flag of "1" through the joint and trust
                // services.
                Joints.WriteBackHotProessTrustDate(item.JOT_ID, DateTime.Today);
                Trust.UpdateJOT_TrustFlag(item.JOT_ID, "1");
            }
            // A second item for J1 in the same trust. The single item asserted below for J1 means
            // this add is expected not to store a duplicate.
            Trust.AddCH_HotProessTrustItem(new HJGL_CH_HotProessTrustItem { HotProessTrustId = trustId, JOT_ID = j[0].JOT_ID, ProessTypes = "1|4" });
            var view = Trust.GetHotProessTrustItem(projectId, trustId).OrderBy(x => x.JOT_JointNo).ToList();
            Assert.Equal(new[] { "J1", "J2R1" }, view.Select(x => x.JOT_JointNo).ToArray());
            Assert.Equal("ISO-1", Trust.GetView_CH_HotProessTrustItemByJotID(j[1].JOT_ID, projectId).ISO_IsoNo);
            Assert.Single(Trust.GetCH_HotProessTrustItemByJOT_ID(j[0].JOT_ID));
            // Passing "1" to UpdateJOT_TrustFlag is expected to leave the joint's flag as "01".
            Assert.Equal("01", Joints.GetJointInfoByJotID(j[0].JOT_ID).JOT_TrustFlag);

            // The update object leaves ProjectId out; only the code and the print mark are set.
            Trust.UpdateCH_HotProessTrust(new HJGL_CH_HotProessTrust { HotProessTrustId = trustId, HotProessTrustCode = "HT-2", IsPrint = true });
            Assert.Equal("HT-2", Trust.GetCH_HotProessTrustByID(trustId).HotProessTrustCode);

            // Items are removed before the trust header. Afterwards the joint's trust date is
            // expected to be null again, so this deletion clears the date written above.
            Trust.DeleteCH_HotProessTrustItemByCH_HotProessTrustID(trustId);
            Trust.DeleteCH_HotProessTrustByCH_HotProessTrustID(trustId);
            Assert.Empty(Trust.GetCH_HotProessTrustItemByHotProessTrustID(trustId));
            Assert.Null(Trust.GetCH_HotProessTrustByID(trustId));
            Assert.Null(Joints.GetJointInfoByJotID(j[1].JOT_ID).HotProessTrustDate);
        }

        [Fact]
        public void TrustCodeIsCheckedWithinProjectExceptItself()
        {
            string projectId = NewId(), code = "HT-" + NewId();
            string trustId = NewTrust(projectId, code);
            // IsExistTrustCode takes a code, an id to exclude and a project. The trust's own id is
            // excluded, another id in the same project finds the code, and another project does
            // not.
            Assert.False(Trust.IsExistTrustCode(code, trustId, projectId));
            Assert.True(Trust.IsExistTrustCode(code, NewId(), projectId));
            Assert.False(Trust.IsExistTrustCode(code, NewId(), NewId()));
        }

        [Fact]
        public void NeedProessTypesComeFromJointOrFromTrustItem()
        {
            // Of the types 1, 2 and 4, type 2 is in the given list and is expected to be left out,
            // leaving 1 and 4 with their texts.
            var first = Trust.GetNeedProessTypes("1|2|4", new List<string> { "2" }, null, null, null);
            Assert.Equal(new[] { "预热:1", "消应力热处理:4" }, first.Select(x => x.Text + ":" + x.Value).ToArray());
            // A null type string gives null, not an empty list.
            Assert.Null(Trust.GetNeedProessTypes(null, new List<string>(), null, null, null));

            var j = NewJoints(2, out string projectId, out _)[0];
            string trustId = NewTrust(projectId, "HT-1", j.JOT_ID);
            string itemId = Trust.GetCH_HotProessTrustItemByJOT_ID(j.JOT_ID).Single().HotProessTrustItemId;
            // Given trust, joint and item ids, the types come from the stored item, "1|4", and the
            // joint's "2" is not used.
            var again = Trust.GetNeedProessTypes("2", new List<string>(), trustId, j.JOT_ID, itemId);
            Assert.Equal(new[] { "1", "4" }, again.Select(x => x.Value).ToArray());
            // With only the trust and item ids, the weld variant is expected to give the same two
            // types.
            Assert.Equal(new[] { "预热", "消应力热处理" }, Trust.GetWeldNeedProessTypes(null, null, trustId, null, itemId).Select(x => x.Text).ToArray());
            // An item id that does not exist gives null.
            Assert.Null(Trust.GetNeedProessTypes("2", new List<string>(), trustId, j.JOT_ID, NewId()));
        }

        [Fact]
        public void HotProessResultIsAddedOnlyForTrustedJointAndDeletedByTrust()
        {
            var j = NewJoints(3, out string projectId, out _);
            string trustId = NewTrust(projectId, "HT-1", j[0].JOT_ID);
            foreach (var joint in j.Take(2))
            {
                // Results are attempted for J1 and J2, but only J1 is in the trust, so J2 is
                // expected to get none.
                Result.AddHotProessResult(new HJGL_CH_HotProessResult { HotProessTrustId = trustId, JOT_ID = joint.JOT_ID, ProessTypes = "4", IsOK = true });
            }
            Assert.Null(Result.GetHotProessResultByHotTrustIDAndJotID(trustId, j[1].JOT_ID));
            var result = Result.GetHotProessResultByHotTrustIDAndJotID(trustId, j[0].JOT_ID);
            Assert.Equal("4", Result.GetHotProessResultByID(result.HotProessResultId).ProessTypes);

            // The OK mark is written onto J1 first, so the delete below has a value to clear,
            // which the last assertion checks.
            Joints.WriteBackHotProessResultOKAndDate(j[0].JOT_ID, true);
            Result.DeleteHotProessResultsyHotProessTrustId(trustId);
            Assert.Null(Result.GetHotProessResultByID(result.HotProessResultId));
            Assert.Null(Joints.GetJointInfoByJotID(j[0].JOT_ID).HotProessResultOK);
        }

        [Fact]
        public void HotProessRecordTakesTrustedJointsWithSortIndexAndNumberCheck()
        {
            var j = NewJoints(3, out string projectId, out _);
            string trustId = NewTrust(projectId, "HT-1", j[0].JOT_ID), hotProessId = NewId();
            Record.AddHotProess(new HJGL_HotProess { HotProessId = hotProessId, HotProessNo = "RC-1", ProjectId = projectId, HotProessTrustId = trustId });
            Assert.False(Record.IsExistHotProessNO("RC-1", hotProessId, projectId));
            Assert.True(Record.IsExistHotProessNO("RC-1", NewId(), projectId));
            // With no items yet, the next sort index is 1.
            Assert.Equal(1, Record.GetSortIndex(trustId, j[0].JOT_ID, "4"));

            foreach (var joint in j.Take(2))
            {
                // Each of J1 and J2 gets two items for type 4, with sort indexes 1 and 3.
                foreach (int sort in new[] { 1, 3 })
                {
                    Record.AddHotProessItem(new HJGL_HotProessItem { HotProessId = hotProessId, HotProessTrustId = trustId, JOT_ID = joint.JOT_ID, ProessTypes = "4", SortIndex = sort }, "RC-1", null);
                }
            }
            // The next index for J1 and type 4 is expected to be 4, one past the highest index 3,
            // not the item count plus one, which would be 3. Type 1 has no items and starts again
            // at 1.
            Assert.Equal(4, Record.GetSortIndex(trustId, j[0].JOT_ID, "4"));
            Assert.Equal(1, Record.GetSortIndex(trustId, j[0].JOT_ID, "1"));
            Assert.Equal(2, Record.GetViewHotProessItemListByID(hotProessId).Count(x => x.JOT_ID == j[0].JOT_ID));
            // J2 is outside the trust and is expected to have no item view row, although items
            // were added for it.
            Assert.Null(Record.GetViewHotProessItemByJOT_ID(j[1].JOT_ID));
            // Adding an item is expected to mark J1 as processed with "1", and deleting the items
            // and the record puts it back to "0".
            Assert.Equal("1", Joints.GetJointInfoByJotID(j[0].JOT_ID).IS_Proess);

            Record.DeleteHotProessItemByHotProessId(hotProessId);
            Record.DeleteHotProessByHotProessID(hotProessId);
            Assert.Empty(Record.GetViewHotProessItemListByID(hotProessId));
            Assert.Null(Record.GetHotProessByHotProessTrustId(trustId));
            Assert.Equal("0", Joints.GetJointInfoByJotID(j[0].JOT_ID).IS_Proess);
        }

        [Fact]
        public void HardTestReportGetsNextCodeItemsAndIsDeletedWithItems()
        {
            var j = NewJoints(3, out string projectId, out string isoId);
            // A random day up to 60000 days after 1 January 1900, about 164 years, keeps this
            // run's report codes apart from other runs. Codes are "C" plus the date as yyyyMMdd.
            var date = new DateTime(1900, 1, 1).AddDays(new Random().Next(60000));
            string day = "C" + date.ToString("yyyyMMdd");
            // No report exists yet for this pipeline and day, so the first code ends in -1.
            Assert.Equal(day + "-1", Report.GetHardTestReportCodeByISO_ID(isoId, date));

            string reportId = NewId();
            Report.AddCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = reportId, HardTestReportCode = day + "-1", ProjectId = projectId, ISO_ID = isoId, TestDate = date, HotHardCode = "1" });
            // Once report -1 exists on this pipeline and day, the next code for the same pipeline
            // is -1 with "续表" and a counter, first 1 and then 2.
            Assert.Equal(day + "-1续表1", Report.GetHardTestReportCodeByISO_ID(isoId, date));
            Report.AddCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = NewId(), HardTestReportCode = day + "-1续表1", ISO_ID = isoId, TestDate = date, HotHardCode = "2" });
            Assert.Equal(day + "-1续表2", Report.GetHardTestReportCodeByISO_ID(isoId, date));
            // Another pipeline on the same day starts a new main number, -2.
            Assert.Equal(day + "-2", Report.GetHardTestReportCodeByISO_ID(NewId(), date));
            // Of main reports on the same test date, the highest number is the base.
            Report.AddCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = NewId(), HardTestReportCode = day + "-2", ISO_ID = NewId(), TestDate = date, HotHardCode = "3" });
            Assert.Equal(day + "-3", Report.GetHardTestReportCodeByISO_ID(NewId(), date));

            foreach (var joint in j.Take(2))
            {
                Report.AddCH_HardTestReportItem(new HJGL_CH_HardTestReportItem { HardTestReportItemId = NewId(), HardTestReportId = reportId, JOT_ID = joint.JOT_ID, HotProessTrustId = "T1", HardNessValue = "180" });
                // The hardness trust date written here is expected to be cleared when the report
                // and its items are deleted.
                Joints.WriteBackHardTrustDate(joint.JOT_ID, date);
            }
            Assert.Equal(2, Report.GetView_CH_HardTestReportItemByCH_HardTestReportID(reportId).Count);
            Assert.Equal("180", Report.GetCH_HardTestReportItemByJOT_ID(j[0].JOT_ID).Single().HardNessValue);

            // Items are removed before the report header.
            Report.DeleteCH_HardTestReportItemByCH_HardTestReportID(reportId);
            Report.DeleteCH_HardTestReportByCH_HardTestReportID(reportId);
            Assert.Empty(Report.GetCH_HardTestReportItemByHotProessTrustID(reportId));
            Assert.Null(Report.GetCH_HardTestReportByID(reportId));
            Assert.Null(Joints.GetJointInfoByJotID(j[1].JOT_ID).HardTrustDate);
        }

        [Fact]
        public void HardTestResultsClearJointsAndOnlyBlankOnesAreDeleted()
        {
            var j = NewJoints(3, out _, out _);
            string reportId = NewId();
            // The first result has no IsOK value and the second has IsOK true.
            HardResult.AddHardTestResult(new HJGL_CH_HardTestResult { HardTestReportId = reportId, JOT_ID = j[0].JOT_ID });
            HardResult.AddHardTestResult(new HJGL_CH_HardTestResult { HardTestReportId = reportId, JOT_ID = j[1].JOT_ID, IsOK = true });
            var blank = HardResult.GetHardTestResultByHardTestReportIdAndJotID(reportId, j[0].JOT_ID);
            var filled = HardResult.GetHardTestResultByHardTestReportIdAndJotID(reportId, j[1].JOT_ID);
            Joints.WriteBackHardTestResultOKAndDate(j[0].JOT_ID, true);
            Joints.WriteBackHardTestResultOKAndDate(j[1].JOT_ID, true);

            // A removed result clears its joint; a kept one leaves its joint's result as it is.
            HardResult.DeleteHardTestResultsyHardTestReportId(reportId);
            // Deleting by report is expected to remove only the blank result and keep the filled
            // one.
            Assert.Null(HardResult.GetHardTestResultByID(blank.HardTestResultId));
            Assert.True(HardResult.GetHardTestResultByID(filled.HardTestResultId).IsOK);
            Assert.Null(Joints.GetJointInfoByJotID(j[0].JOT_ID).HardTestResultOK);
            Assert.True(Joints.GetJointInfoByJotID(j[1].JOT_ID).HardTestResultOK);
        }
    }
}
