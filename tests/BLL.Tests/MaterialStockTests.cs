/*
 * Tests the material matching, stock, weld-material stock-in, usage plan, usage, weld record and
 * pass-rate services against the database. Each test writes rows through the services with fresh
 * Guid ids, then reads them back through Fresh, a separate context, to check what was actually
 * stored. The matching tests first build stock rows and pipeline needs, then read the matches the
 * service computes from them. The stock tests chain add, update and delete calls and check the
 * amounts that result. The aliased usings give the long service class names short forms.
 */
using System;
using System.Linq;
using System.Threading;
using BLL;
using Model;
using Xunit;
using Items = BLL.HJGL_Match_InStorageItemService;
using InStorage = BLL.HJGL_Match_InStorageService;
using Materials = BLL.HJGL_Match_MaterialService;
using Pipes = BLL.HJGL_Match_PipeMaterialService;
using RateStatistics = BLL.WelderOKRateStatisticsService;
using Storage = BLL.HJGL_Match_StorageService;

namespace BLL.Tests
{
    /// <summary>Matching materials, stock, weld material stock-in, usage plans and usage, weld records, pass rates.</summary>
    public class MaterialStockTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }

        /// <summary>A second context, to see what reached the database rather than what the thread's context holds.</summary>
        private static SGGLDB Fresh() { return new SGGLDB(Funs.ConnString); }

        [Fact]
        public void MatchingMaterialGetsANewIdAndIsCheckedByCodeAndName()
        {
            string project = NewId(), code = NewId(), name = NewId();
            // The MaterialId passed in is discarded and the service assigns its own, so the row
            // must be found again by code.
            Materials.AddMaterial(new HJGL_Match_Material { MaterialId = "ignored", Code = code, Name = name, ProjectId = project });
            var m = Materials.GetMaterialByMaterialCode(code);
            Assert.NotEqual("ignored", m.MaterialId);
            // Given the material's own id the code check is false, and given any other id it is
            // true, so the id names the row to leave out. The name check works the same way.
            Assert.False(Materials.IsExistMaterialByMaterialIdCode(m.MaterialId, code));
            Assert.True(Materials.IsExistMaterialByMaterialIdCode(NewId(), code));
            Assert.True(Materials.IsExistMaterialByMaterialIdName(NewId(), name));
            // IsExitMaterialCode is scoped to a project: the same code under another project is
            // not found.
            Assert.True(Materials.IsExitMaterialCode(code, project, NewId()));
            Assert.False(Materials.IsExitMaterialCode(code, NewId(), NewId()));

            // The update's effect is checked through SteelName, read from the database by Fresh.
            Materials.UpdateMaterial(new HJGL_Match_Material { MaterialId = m.MaterialId, Code = code, ProjectId = project, SteelName = "20#" });
            Assert.Equal("20#", Fresh().HJGL_Match_Material.Single(x => x.MaterialId == m.MaterialId).SteelName);
            Assert.Equal(m.MaterialId, Materials.GetMaterialNameList(project).Single().MaterialId);
            Materials.DeleteMaterial(m.MaterialId);
            Assert.Null(Fresh().HJGL_Match_Material.FirstOrDefault(x => x.MaterialId == m.MaterialId));
        }

        /// <summary>Stock: 10 of one material, 3 of another. Pipelines A needs 4, B 7, C 5 of the other, D none.</summary>
        private static string MakePipesAndStock()
        {
            string project = NewId(), m1 = NewId(), m2 = NewId();
            Storage.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = project, MaterialId = m1, InCount = 10 });
            // 5 in and 2 out leave 3 of the second material.
            Storage.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = project, MaterialId = m2, InCount = 5, OutCount = 2 });
            // Each tuple holds the pipeline number, material, NeedCount and UsedCount. What a
            // pipeline still needs is NeedCount minus UsedCount, so B's 9 and 2 give 7 and D's 5
            // and 5 give nothing.
            foreach (var p in new[] { Tuple.Create("A", m1, 4m, 0m), Tuple.Create("B", m1, 9m, 2m), Tuple.Create("C", m2, 5m, 0m), Tuple.Create("D", m1, 5m, 5m) })
            {
                string iso = NewId();
                // The pipeline rows are only queued on Funs.DB here; they carry the ISO_IsoNo that
                // the matching results report.
                Funs.DB.HJGL_PW_IsoInfo.InsertOnSubmit(new HJGL_PW_IsoInfo { ISO_ID = iso, ISO_IsoNo = p.Item1 });
                Pipes.AddHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { ProjectId = project, MaterialId = p.Item2, ISO_ID = iso, NeedCount = p.Item3, UsedCount = p.Item4 });
            }
            return project;
        }

        [Fact]
        public void PipeMaterialsAreMatchedAgainstStockThroughTheView()
        {
            string whole = MakePipesAndStock();
            // Whole needs only: A takes 4 of 10; B's 7 and C's 5 are not covered by one row.
            var list = Pipes.GetViewMatchPipeMaterial(whole, "1");
            // MatchCount is shown with no decimals. D needs nothing and does not appear.
            Assert.Equal(new[] { "A:4" }, list.Select(x => x.ISO_IsoNo + ":" + x.MatchCount.ToString("0")));
            // The service keeps the list it returned, and GetViewMatchPipeMaterialList hands back
            // that same instance.
            Assert.Same(list, Pipes.GetViewMatchPipeMaterialList());
            // Another thread's match, like another user's, does not replace it.
            var other = new Thread(() => Pipes.GetViewMatchPipeMaterial(NewId(), "1"));
            // Join waits for the other thread's match to finish, so the next check sees whatever
            // that call could have changed.
            other.Start();
            other.Join();
            Assert.Same(list, Pipes.GetViewMatchPipeMaterialList());
            // Partial amounts: B gets the 6 left, C the 3 in stock.
            list = Pipes.GetViewMatchPipeMaterial(MakePipesAndStock(), "2");
            Assert.Equal(new[] { "A:4", "B:6", "C:3" }, list.Select(x => x.ISO_IsoNo + ":" + x.MatchCount.ToString("0")));
            // A project with no pipelines or stock gives an empty list, not null.
            Assert.Empty(Pipes.GetViewMatchPipeMaterial(NewId(), "2"));

            // A row used up by an earlier pipeline is passed over: C gets 2 of the 3 left after B.
            string project = NewId(), m = NewId();
            // Two stock rows of 4 and 10 hold one material. A's 4 empties the first row, so B's 7
            // is taken from the 10, leaving 3 there for C.
            foreach (decimal count in new[] { 4m, 10m })
                Storage.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = project, MaterialId = m, InCount = count });
            foreach (var p in new[] { Tuple.Create("A", 4m), Tuple.Create("B", 7m), Tuple.Create("C", 2m) })
            {
                string iso = NewId();
                Funs.DB.HJGL_PW_IsoInfo.InsertOnSubmit(new HJGL_PW_IsoInfo { ISO_ID = iso, ISO_IsoNo = p.Item1 });
                Pipes.AddHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { ProjectId = project, MaterialId = m, ISO_ID = iso, NeedCount = p.Item2, UsedCount = 0 });
            }
            // Every pipeline here is fully covered, so partial mode reports the full needs.
            Assert.Equal(new[] { "A:4", "B:7", "C:2" }, Pipes.GetViewMatchPipeMaterial(project, "2").Select(x => x.ISO_IsoNo + ":" + x.MatchCount.ToString("0")));
        }

        [Fact]
        public void ItemsOfAnIntakeInStateOneAreTakenBackOutOfStockOnDelete()
        {
            string material = NewId(), posted = NewId(), draft = NewId();
            // The stock row starts at 50 and has no project.
            Storage.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), MaterialId = material, InCount = 50 });
            InStorage.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = posted, State = "0" });
            // The intake is created in State "0" and then updated to "1", which is the state whose
            // items are taken back out of stock on delete.
            InStorage.UpdateHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = posted, State = "1" });
            Items.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = posted, MaterialId = material, InCount = 5 });
            var item = Items.GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(posted, material);
            // The update carries only the id and a new count, and the delete below subtracts this
            // 20, not the original 5.
            Items.UpdateInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = item.InStorageItemId, InCount = 20 });
            Items.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = posted, MaterialId = NewId(), InCount = 1 });
            Assert.Equal(2, Items.getInStorageItemByInStorageId(posted).Count);

            Items.DelInStorageItemByInStorageId(posted);
            // 50 minus the item's current 20 gives 30. The second item's material has no stock row
            // to change.
            Assert.Equal(30m, Fresh().HJGL_Match_Storage.Single(x => x.MaterialId == material).InCount);
            Assert.Empty(Fresh().HJGL_Match_InStorageItem.Where(x => x.InStorageId == posted));
            // An intake not in State "1" leaves stock alone.
            InStorage.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = draft, State = "0" });
            Items.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = draft, MaterialId = material, InCount = 7 });
            // Deleting the draft with its item of 7 leaves the stock at 30.
            Items.DelInStorageItemByInStorageId(draft);
            Assert.Equal(30m, Fresh().HJGL_Match_Storage.Single(x => x.MaterialId == material).InCount);
        }

        [Fact]
        public void StockInKeepsItsUsedAndRecycledAmountsAndIsCountedByWeld()
        {
            string id = NewId(), weld = NewId();
            // Starts with Amount 100 and RecycleAmount 10.
            StockInService.AddStockIn(new Weld_StockIn { StockInId = id, WeldId = weld, Amount = 100, RecycleAmount = 10 });
            // After this call and the two UpdateStockInAmount calls, the test expects UsingAmount
            // 5, RecycleAmount 13 and Amount still 100.
            StockInService.UpdateStockInUsingAmount(id, 5, 3);
            StockInService.UpdateStockInAmount(id, 4);
            StockInService.UpdateStockInAmount(id, 4, 6);
            StockInService.WarrantybookSure(id, true, "王五");
            // The object passed here carries no amounts, yet the amounts survive, so
            // UpdateStockIn1 sets HeartNo and leaves them as stored.
            StockInService.UpdateStockIn1(new Weld_StockIn { StockInId = id, WeldId = weld, HeartNo = "H9" });
            var s = Fresh().Weld_StockIn.Single(x => x.StockInId == id);
            Assert.True(s.UsingAmount == 5m && s.RecycleAmount == 13m && s.Amount == 100m && s.HeartNo == "H9");
            Assert.True(s.IsSure == true && s.SureMan == "王五");

            StockInService.AddStockIn(new Weld_StockIn { StockInId = NewId(), WeldId = weld });
            // GetStockInByWeldId returns a count of the weld's rows, while the List form returns
            // the rows themselves.
            Assert.Equal(2, StockInService.GetStockInByWeldId(weld));
            Assert.Equal(2, StockInService.GetStockInListByWeldId(weld).Count);
        }

        [Fact]
        public void UsagePlanIsSubmittedFinishedCancelledAndASlotHoldsFour()
        {
            string welder = NewId(), weld = NewId(), slot = NewId();
            DateTime day = DateTime.Today;
            // Four plan ids, all for the same welder, weld, day and slot.
            string[] ids = Enumerable.Range(0, 4).Select(i => NewId()).ToArray();
            for (int i = 0; i < 4; i++)
            {
                // Checked before each add: the slot is not full with 0 to 3 plans in it.
                Assert.False(UsingPlanService.IsFullOrderTime(day, slot));
                // The fourth plan has IsCancel null, and the slot is full after it, so a plan with
                // null IsCancel still takes a place.
                UsingPlanService.AddUsingPlan(new Weld_UsingPlan { UsingPlanId = ids[i], WeldId = weld, UsingManOne = welder, InPutDate = day, OrderDate = day, OrderTime = slot, IsCancel = i < 3 ? false : (bool?)null });
            }
            Assert.True(UsingPlanService.IsFullOrderTime(day, slot));
            // Fullness is counted per date, so the same slot on the next day is not full.
            Assert.False(UsingPlanService.IsFullOrderTime(day.AddDays(1), slot));

            UsingPlanService.UpdateIsSubmit(ids[0]);
            UsingPlanService.UpdateIsFinish(ids[0], "赵六");
            // Cancelling stores the reason and stamps CancelDate.
            UsingPlanService.UpdateIsCancel(ids[1], "不用了");
            var plan = Fresh().Weld_UsingPlan.Single(x => x.UsingPlanId == ids[0]);
            Assert.True(plan.IsSubmit == true && plan.IsFinish == true && plan.FinishMan == "赵六");
            var cancelled = Fresh().Weld_UsingPlan.Single(x => x.UsingPlanId == ids[1]);
            Assert.True(cancelled.IsCancel == true && cancelled.CancelResult == "不用了" && cancelled.CancelDate.HasValue);

            // The current slot leaves out the cancelled plan and the one whose IsCancel is null.
            Assert.Equal(new[] { ids[0], ids[2] }.OrderBy(x => x), UsingPlanService.GetWelderCurTimePlan(welder, day, slot).Select(x => x.UsingPlanId).OrderBy(x => x));
            // Both counts include the cancelled plan and the one with null IsCancel.
            // GetUsingPlanByWeldId returns a number, not a list.
            Assert.Equal(4, UsingPlanService.GetUsingPlanByWelderId(welder).Count);
            Assert.Equal(4, UsingPlanService.GetUsingPlanByWeldId(weld));
        }

        [Fact]
        public void UsageIsClosedOnTimeConfirmedAndSummedByPlan()
        {
            string plan = NewId(), project = NewId(), welder = NewId(), id = NewId();
            // The sum adds Amount only, leaving TwoAmount out: 2.5, plus nothing for the null
            // Amount, plus 1 from another welder gives 3.5.
            UsingMatService.AddUsingMat(new Weld_UsingMat { UsingMatId = id, ProjectId = project, UsingPlanId = plan, UsingMan = welder, Amount = 2.5m, TwoAmount = 9 });
            UsingMatService.AddUsingMat(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = project, UsingPlanId = plan, UsingMan = welder });
            UsingMatService.AddUsingMat(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = project, UsingPlanId = plan, UsingMan = NewId(), Amount = 1 });
            Assert.Equal(3.5m, UsingMatService.GetUsingAmountSum(plan));
            // A plan with no usage gives 0, not null.
            Assert.Equal(0m, UsingMatService.GetUsingAmountSum(NewId()));

            UsingMatService.UsingMatIsColse(id, true);
            UsingMatService.UsingMatIsOnTime(id, true);
            UsingMatService.WelderConfirm(id, true);
            UsingMatService.StoreManConfirm(id, false);
            var m = Fresh().Weld_UsingMat.Single(x => x.UsingMatId == id);
            Assert.True(m.IsClose == true && m.IsOnTime == true && m.IsWelderConfirm == true && m.IsStoreManConfirm == false);
            UsingMatService.StoreManConfirm(id, true);
            // Withdrawing the welder's confirmation also clears the store man's, which had just
            // been set to true.
            UsingMatService.WelderConfirm(id, false);
            Assert.False(Fresh().Weld_UsingMat.Single(x => x.UsingMatId == id).IsStoreManConfirm);

            // Removes the two rows of this welder in this project, leaving only the other welder's
            // 1.
            UsingMatService.DeleteUsingMatByWelderIdProjectId(welder, project);
            Assert.Equal(1m, UsingMatService.GetUsingAmountSum(plan));
        }

        [Fact]
        public void WeldRecordInIsAddedUpdatedAndDeleted()
        {
            string id = NewId(), welder = NewId();
            // WeldRecordIn rows are looked up by WelderId as well as by id.
            WeldRecordInService.AddWeldRecor(new WeldRecordIn { WeldRecordInId = id, WelderId = welder, WeldMothed = "GTAW", WeldingDate = DateTime.Today });
            Assert.Equal("GTAW", Fresh().WeldRecordIn.Single(x => x.WelderId == welder).WeldMothed);
            WeldRecordInService.UpdateWeldRecor(new WeldRecordIn { WeldRecordInId = id, WelderId = welder, WeldMothed = "SMAW" });
            Assert.Equal("SMAW", Fresh().WeldRecordIn.Single(x => x.WeldRecordInId == id).WeldMothed);
            WeldRecordInService.DeleteWeldRecorById(id);
            // After the delete, the by-welder lookup returns null.
            Assert.Null(WeldRecordInService.GetWeldRecorByWelderId(welder));
        }

        [Fact]
        public void PassRateAndItsStatisticsAreKeptByYearAndMonth()
        {
            string id = NewId(), year = NewId();
            // Years is a fresh Guid, so the year-month checks see only this row.
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { RateId = id, UnitId = "U1", Years = year, Months = "3", TotalFilmNum = 99, OKRate = 90m });
            // IsExistYearMonth matches year and month together.
            Assert.True(WelderOKRateService.IsExistYearMonth(year, "3"));
            Assert.False(WelderOKRateService.IsExistYearMonth(year, "4"));
            var added = Fresh().Sp_WelderOKRate.Single(x => x.RateId == id);
            Assert.True(added.TotalFilmNum == 99 && added.OKRate == 90m);
            // The update object has no Years, yet the stored year remains while the film count and
            // rate are replaced.
            WelderOKRateService.UpdateWelderOKRate(new Sp_WelderOKRate { RateId = id, TotalFilmNum = 20, OKRate = 95m });
            var rate = Fresh().Sp_WelderOKRate.Single(x => x.RateId == id);
            Assert.True(rate.TotalFilmNum == 20 && rate.OKRate == 95m && rate.Years == year);

            RateStatistics.AddWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = id, Years = year, Months = "3", TotalFilmNum = 10 });
            Assert.True(RateStatistics.IsExistYearMonth(year, "3"));
            // Months is compared as the given text, so "03" does not match the stored "3".
            Assert.False(RateStatistics.IsExistYearMonth(year, "03"));
            // The Years value "x" in the update is not applied, and the stored year remains.
            RateStatistics.UpdateWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = id, Years = "x", TotalFilmNum = 12, OKRate = 75m });
            var st = Fresh().Sp_WelderOKRateStatistics.Single(x => x.RateId == id);
            Assert.True(st.TotalFilmNum == 12 && st.OKRate == 75m && st.Years == year);
        }
    }
}
