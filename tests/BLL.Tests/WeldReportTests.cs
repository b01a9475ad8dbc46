/*
 * Tests the weld daily report, inspection batch, trust item and test package services against a
 * live database. Save takes rows of any type and submits them together. Base builds a fresh
 * pipeline with its reference rows, and Joint adds joints to it. Several tests change a joint
 * after Save and then call Funs.DB.SubmitChanges; this stores the change because the object is
 * still tracked by Funs.DB. Fresh ids keep queries by project, pipeline or report from seeing
 * other tests' rows.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Daily weld reports, inspection batches, trust items and test packages.</summary>
    public class WeldReportTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }

        private static void Save(params object[] rows)
        {
            // GetTable(Type) picks each row's table from its runtime type, so mixed rows go into
            // one SubmitChanges.
            foreach (var row in rows) Funs.DB.GetTable(row.GetType()).InsertOnSubmit(row);
            Funs.DB.SubmitChanges();
        }

        /// <summary>A project's pipeline with welders, a steel, a method, a consumable, a unit work and a group-3 joint type.</summary>
        private class Base
        {
            /// <summary>
            /// Every key is new for each instance, so each test's fixture is apart from the others.
            /// </summary>
            public string P = NewId(), Iso = NewId(), W1 = NewId(), W2 = NewId(), Ste = NewId(), Wme = NewId(), Mat = NewId(), Inst = NewId(), Joty = NewId();
            public Base()
            {
                // Codes carry the ids so results can be matched, and all reference rows are stored
                // before any joint that points at them.
                Save(new HJGL_PW_IsoInfo { ISO_ID = Iso, ProjectId = P, ISO_IsoNo = "ISO-" + Iso, ISC_ID = "c", SER_ID = "s", STE_ID = Ste, ISO_Executive = "e" },
                    new HJGL_BS_Welder { WED_ID = W1, WED_Code = "W1-" + W1 }, new HJGL_BS_Welder { WED_ID = W2, WED_Code = "W2-" + W2 },
                    new HJGL_BS_Steel { STE_ID = Ste, STE_Code = "20#" }, new HJGL_BS_WeldMethod { WME_ID = Wme, WME_Name = "GTAW" },
                    new HJGL_BS_WeldMaterial { WMT_ID = Mat, WMT_MatCode = "ER50-6" }, new Project_Installation { InstallationId = Inst, InstallationName = "装置A" },
                    new HJGL_BS_JointType { JOTY_ID = Joty, JOTY_Group = "3" });
            }

            /// <summary>A joint of the pipeline with all the data GetWeldReportItemFind asks for.</summary>
            public HJGL_PW_JointInfo Joint(string dReportId)
            {
                // The joint size of 3 reappears as JOT_DoneDin in GetWeldReportAddItem. NDTR_ID is
                // filled because a joint without it is left out by GetWeldReportItemFind.
                var j = new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = P, ISO_ID = Iso, JOT_JointNo = "J" + NewId().Substring(0, 6), DReportID = dReportId, InstallationId = Inst, JOTY_ID = Joty, NDTR_ID = "n", IsSpecial = false, STE_ID = Ste, WME_ID = Wme, JOT_WeldMat = Mat, JOT_Size = 3, JOT_Dia = 89 };
                Save(j);
                return j;
            }
        }

        [Fact]
        public void DailyReportIsAddedCheckedFoundByWelderListedWithItsJointsUpdatedAndDeleted()
        {
            var b = new Base();
            string r = NewId(), no = "R-" + r, unit = NewId();
            var day = new DateTime(2024, 5, 6);
            HJGL_WeldReportService.AddWeldReport(new HJGL_BO_WeldReportMain { DReportID = r, ProjectId = b.P, InstallationId = b.Inst, BSU_ID = unit, JOT_WeldDate = day, JOT_DailyReportNo = no, CHT_Tabler = "u" });
            var j = b.Joint(r);
            // These changes are made on the tracked joint and stored by the SubmitChanges that
            // follows.
            j.JOT_CellWelder = b.W1; j.JOT_FloorWelder = b.W2; j.WLO_Code = "F"; j.JOT_JointAttribute = "固定"; j.JOT_Location = "2G"; j.JOT_DoneDin = 2;
            Funs.DB.SubmitChanges();

            // The number is free for the report itself, taken for another report in the same
            // project, and free in another project.
            Assert.False(HJGL_WeldReportService.IsExistDailyReportNO(no, r, b.P));
            Assert.True(HJGL_WeldReportService.IsExistDailyReportNO(no, NewId(), b.P));
            Assert.False(HJGL_WeldReportService.IsExistDailyReportNO(no, NewId(), NewId()));
            Assert.Equal(r, HJGL_WeldReportService.GetDailyReportByWelder(b.W1, day));
            // W2 welded only as floor welder, and that lookup does not find the report.
            Assert.Equal("", HJGL_WeldReportService.GetDailyReportByWelder(b.W2, day));
            Assert.Equal("", HJGL_WeldReportService.GetDailyReportByWelder(b.W1, day.AddDays(1)));

            var item = Assert.Single(HJGL_WeldReportService.GetWeldReportItem(r));
            // WLO_Code "F" shows as "现场安装". WeldMatCode gives the consumable's code while
            // JOT_WeldMat stays the consumable's id.
            Assert.Equal(new[] { j.JOT_JointNo, "ISO-" + b.Iso, "W1-" + b.W1, "W2-" + b.W2, "现场安装", "2G", "GTAW", "ER50-6", b.Mat },
                new[] { item.JOT_JointNo, item.ISO_IsoNo, item.JOT_CellWelderCode, item.JOT_FloorWelderCode, item.WLO_CodeName, item.JOT_Location, item.WME_Name, item.WeldMatCode, item.JOT_WeldMat });
            Assert.Equal(2, item.JOT_DoneDin);

            // The update carries another project id and no tabler.
            HJGL_WeldReportService.UpdateWeldReport(new HJGL_BO_WeldReportMain { DReportID = r, ProjectId = NewId(), BSU_ID = unit, JOT_WeldDate = day, JOT_DailyReportNo = no + "B" });
            var report = HJGL_WeldReportService.GetWeldReportByDReportID(r);
            // The project id is not copied, but the missing tabler is, leaving it null.
            Assert.Equal(new[] { no + "B", b.P, null }, new[] { report.JOT_DailyReportNo, report.ProjectId, report.CHT_Tabler });
            Assert.Equal(1, HJGL_WeldReportService.GetWeldReportByUnitId(unit));
            Assert.Equal(1, HJGL_WeldReportService.GetWeldReportByInstallationId(b.Inst));

            HJGL_WeldReportService.DeleteWeldReportByDReportID(r);
            Assert.Null(HJGL_WeldReportService.GetWeldReportByDReportID(r));
        }

        [Fact]
        public void ItemsToAddComeFromTheHashSeparatedStringWithLocationFromAttributeAndJointType()
        {
            var b = new Base();
            var fixedJoint = b.Joint(null);
            fixedJoint.JOT_JointAttribute = "固定";
            var plain = b.Joint(null);
            plain.JOTY_ID = null; plain.WLO_Code = null;
            Funs.DB.SubmitChanges();

            // Entries are split at '#' into "joint|cell welder|floor welder". The third entry
            // names no stored joint and is dropped.
            var items = HJGL_WeldReportService.GetWeldReportAddItem(fixedJoint.JOT_ID + "|" + b.W1 + "|" + b.W2 + "#" + plain.JOT_ID + "|" + b.W2 + "|nobody#" + NewId() + "|x|y");
            Assert.Equal(new[] { fixedJoint.JOT_ID, plain.JOT_ID }, items.Select(x => x.JOT_ID));
            // A fixed joint whose joint type is in group 3 gets "5F". The cell welder appears as a
            // code and the floor welder as an id.
            Assert.Equal(new[] { "5F", "W1-" + b.W1, b.W2, "GTAW" }, new[] { items[0].JOT_Location, items[0].JOT_CellWelderCode, items[0].JOT_FloorWelderID, items[0].WME_Name });
            // 3 is the joint size set by Joint.
            Assert.Equal(3, items[0].JOT_DoneDin);
            // With no joint type and no WLO_Code the joint gets "1G" and "预制". The unknown floor
            // welder "nobody" comes back as null.
            Assert.Equal(new[] { "1G", "预制", b.W2, null }, new[] { items[1].JOT_Location, items[1].WLO_CodeName, items[1].JOT_CellWelderID, items[1].JOT_FloorWelderID });
        }

        [Fact]
        public void JointsToFindAreCompleteAndNotOnAnotherOrAPreWeldReport()
        {
            var b = new Base();
            string r = NewId();
            var free = b.Joint(null);
            var mine = b.Joint(r);
            // Joints on another report, without NDTR_ID or on a pre-weld report must all be
            // excluded.
            b.Joint(NewId());
            // This change is stored by the Save two lines below, since that submits Funs.DB as a
            // whole.
            b.Joint(null).NDTR_ID = null;
            var pre = b.Joint(null);
            Save(new HJGL_BO_PreWeldReportMain { JOT_ID = pre.JOT_ID, ProjectId = b.P });

            var found = HJGL_WeldReportService.GetWeldReportItemFind(b.P, r, b.Iso);
            Assert.Equal(new[] { free.JOT_ID, mine.JOT_ID }.OrderBy(x => x), found.Select(x => x.JOT_ID).OrderBy(x => x));
            var item = found.First();
            // Both found joints share the fixture's data, so First can be either. Here JOT_WeldMat
            // carries the consumable's code rather than its id.
            Assert.Equal(new[] { "装置A", "20#", "ER50-6", "GTAW" }, new[] { item.InstallationName, item.STE_Code, item.JOT_WeldMat, item.WME_Name });
            // With no report, only the joint on no report is found.
            Assert.Equal(free.JOT_ID, Assert.Single(HJGL_WeldReportService.GetWeldReportItemFind(b.P, null, b.Iso)).JOT_ID);
        }

        [Fact]
        public void BatchIsAddedClosedUpdatedGivenFeedbackAndDeleted()
        {
            string id = NewId();
            HJGL_BO_BatchService.AddBatch(new HJGL_BO_Batch { BatchId = id, BatchCode = "B-" + id, IsSpecial = true, BatchIsClosed = true, ReportFeedback = "x" });
            var batch = HJGL_BO_BatchService.GetBatchById(id);
            // AddBatch keeps the code and the special flag but not the closed flag or the
            // feedback.
            Assert.Equal(new object[] { "B-" + id, true, null, null }, new object[] { batch.BatchCode, batch.IsSpecial, batch.BatchIsClosed, batch.ReportFeedback });

            var closed = new DateTime(2024, 6, 1);
            HJGL_BO_BatchService.UpdateBatchIsClosed(new HJGL_BO_Batch { BatchId = id, BatchIsClosed = true, BatchCloseDate = closed });
            HJGL_BO_BatchService.UpdateBatch(new HJGL_BO_Batch { BatchId = id, IsPrint = true, AskCompleteDate = closed, ReportFeedback = "no" });
            HJGL_BO_BatchService.UpdateBatchReportFeedback(new HJGL_BO_Batch { BatchId = id, ReportFeedback = "合格", IsPrint = false });
            batch = HJGL_BO_BatchService.GetBatchById(id);
            // The three updates don't undo each other: the feedback update leaves IsPrint true,
            // and UpdateBatch keeps the closed flag and date.
            Assert.Equal(new object[] { true, closed, true, closed, "合格" }, new object[] { batch.BatchIsClosed, batch.BatchCloseDate, batch.IsPrint, batch.AskCompleteDate, batch.ReportFeedback });

            HJGL_BO_BatchService.DeleteBatch(id);
            Assert.Null(HJGL_BO_BatchService.GetBatchById(id));
        }

        [Fact]
        public void TrustItemIsUpdatedAndDeletedByBatchDetailOrId()
        {
            string detail = NewId(), t1 = NewId(), t2 = NewId(), t3 = NewId();
            Save(new HJGL_CH_TrustItem { CH_TrustItemID = t1, BatchDetailId = detail, States = "1" }, new HJGL_CH_TrustItem { CH_TrustItemID = t2, BatchDetailId = detail },
                new HJGL_CH_TrustItem { CH_TrustItemID = t3, BatchDetailId = NewId() });

            // UpdateTrustItem copies the state, shooter and check flag but not BatchDetailId.
            HJGL_CH_TrustItemService.UpdateTrustItem(new HJGL_CH_TrustItem { CH_TrustItemID = t1, BatchDetailId = "other", States = "2", ShootMan = "张三", UnableCheck = true });
            var t = HJGL_CH_TrustItemService.GetTrustItemByID(t1);
            Assert.Equal(new object[] { detail, "2", "张三", true }, new object[] { t.BatchDetailId, t.States, t.ShootMan, t.UnableCheck });

            // Both items of the batch detail go; t3 of another detail stays until it is deleted by
            // id.
            HJGL_CH_TrustItemService.DeleteTrustItemByBatchDetailId(detail);
            Assert.Null(HJGL_CH_TrustItemService.GetTrustItemByID(t1));
            Assert.Null(HJGL_CH_TrustItemService.GetTrustItemByID(t2));
            HJGL_CH_TrustItemService.DeleteTrustItemById(t3);
            Assert.Null(HJGL_CH_TrustItemService.GetTrustItemByID(t3));
        }

        [Fact]
        public void TestPackageIsAddedCheckedUpdatedAndDeleted()
        {
            string id = NewId(), p = NewId(), no = "TP-" + id;
            HJGL_TestPackageManageEditService.AddTP_TestPackage(new HJGL_TP_TestPackage { PTP_ID = id, PTP_TestPackageNo = no, ProjectId = p, PTP_TestService = "水压", HotConform = "是" });
            Assert.Equal("水压", HJGL_TestPackageManageEditService.GetTestPackageByTestPackageNo(no).PTP_TestService);
            Assert.False(HJGL_TestPackageManageEditService.IsExistTestPackageCode(no, id, p));
            Assert.True(HJGL_TestPackageManageEditService.IsExistTestPackageCode(no, NewId(), p));
            Assert.False(HJGL_TestPackageManageEditService.IsExistTestPackageCode(no, NewId(), NewId()));

            // A pipeline of the package whose joint needs heat treatment and hardness, neither done: the two checks say nothing.
            string iso = NewId();
            // The pipeline belongs to the package through its number, and the joint is marked "1"
            // for IS_Proess.
            Save(new HJGL_PW_IsoInfo { ISO_ID = iso, ProjectId = p, PressureTestPackageNo = no, IsHot = "1" },
                new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = p, ISO_ID = iso, IS_Proess = "1", PressureTestPackageNo = no });
            Assert.Equal("", HJGL_TestPackageManageEditService.IsExistNoHotHardItem(id));
            Assert.Equal("", HJGL_TestPackageManageEditService.InspectionIsoRate(id));

            HJGL_TestPackageManageEditService.UpdateTP_TestPackage(new HJGL_TP_TestPackage { PTP_ID = id, PTP_TestPackageNo = no, ProjectId = p, PTP_TestService = "气压" });
            var tp = HJGL_TestPackageManageEditService.GetTP_TestPackageByID(id);
            // The update copies the null HotConform.
            Assert.Equal(new[] { "气压", null }, new[] { tp.PTP_TestService, tp.HotConform });

            HJGL_TestPackageManageEditService.DeleteTP_TestPackageByTP_TestPackageID(id);
            Assert.Null(HJGL_TestPackageManageEditService.GetTP_TestPackageByID(id));
            // Once the row is gone, a second delete throws.
            Assert.Throws<InvalidOperationException>(() => HJGL_TestPackageManageEditService.DeleteTP_TestPackageByTP_TestPackageID(id));
        }
    }
}
