using System;
using System.Linq;
using BLL;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>F1-F8: matching materials, stock, weld material stock-in, usage plans and usage, weld records, pass rates.</summary>
    public class MaterialStockTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }

        /// <summary>A second context, to see what was written to the database rather than what the thread's context holds.</summary>
        private static SGGLDB Fresh() { return new SGGLDB(Funs.ConnString); }

        [Fact]
        public void MatchingMaterialIsAddedWithANewIdAndCheckedByCodeAndName()
        {
            string project = NewId(), code = NewId(), name = NewId();
            HJGL_Match_MaterialService.AddMaterial(new HJGL_Match_Material { MaterialId = "ignored", Code = code, Name = name, ProjectId = project, UNIT = "根" });
            var m = HJGL_Match_MaterialService.GetMaterialByMaterialCode(code);
            Assert.NotEqual("ignored", m.MaterialId);
            Assert.False(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdCode(m.MaterialId, code));
            Assert.True(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdCode(NewId(), code));
            Assert.True(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdName(NewId(), name));
            Assert.True(HJGL_Match_MaterialService.IsExitMaterialCode(code, project, NewId()));
            Assert.False(HJGL_Match_MaterialService.IsExitMaterialCode(code, NewId(), NewId()));

            HJGL_Match_MaterialService.AddMaterial(new HJGL_Match_Material { Code = "0" + code, Name = NewId(), ProjectId = project });
            HJGL_Match_MaterialService.UpdateMaterial(new HJGL_Match_Material { MaterialId = m.MaterialId, Code = code, Name = name, ProjectId = project, SteelName = "20#" });
            Assert.Equal("20#", Fresh().HJGL_Match_Material.Single(x => x.MaterialId == m.MaterialId).SteelName);
            Assert.Equal(new[] { "0" + code, code }, HJGL_Match_MaterialService.GetMaterialNameList(project).Select(x => x.Code));

            HJGL_Match_MaterialService.DeleteMaterial(m.MaterialId);
            Assert.Null(Fresh().HJGL_Match_Material.FirstOrDefault(x => x.MaterialId == m.MaterialId));
        }

        /// <summary>Stock 10 of one material and 3 of another; pipelines A (4), B (7), C (5 of the other), D (met).</summary>
        private static string MakePipesAndStock()
        {
            string project = NewId(), m1 = NewId(), m2 = NewId();
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = project, MaterialId = m1, InCount = 10 });
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = project, MaterialId = m2, InCount = 5, OutCount = 2 });
            foreach (var p in new[] { Tuple.Create("A", m1, 4m, 0m), Tuple.Create("B", m1, 9m, 2m), Tuple.Create("C", m2, 5m, 0m), Tuple.Create("D", m1, 5m, 5m) })
            {
                string iso = NewId();
                Funs.DB.HJGL_PW_IsoInfo.InsertOnSubmit(new HJGL_PW_IsoInfo { ISO_ID = iso, ISO_IsoNo = p.Item1 });
                Funs.DB.SubmitChanges();
                HJGL_Match_PipeMaterialService.AddHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { ProjectId = project, MaterialId = p.Item2, ISO_ID = iso, NeedCount = p.Item3, UsedCount = p.Item4 });
            }
            return project;
        }

        [Fact]
        public void PipeMaterialsAreMatchedAgainstStockThroughTheView()
        {
            string whole = MakePipesAndStock();
            var a = Funs.DB.HJGL_View_MatchPipeMaterial.Single(x => x.ProjectId == whole && x.ISO_IsoNo == "A");
            var link = HJGL_Match_PipeMaterialService.GetHJGL_Match_PipeMaterialByPipeMaterialId(a.PipeMaterialId);
            Assert.True(HJGL_Match_PipeMaterialService.IsExitHJGL_Match_PipeMaterialCode(link.MaterialId, link.ISO_ID));
            Assert.Equal(a.PipeMaterialId, HJGL_Match_PipeMaterialService.GetHJGL_Match_PipeMaterialByMaterialIdpipelineId(link.MaterialId, link.ISO_ID).PipeMaterialId);

            // Whole needs only: A takes 4 of 10, B's 7 and C's 5 are not covered by one row.
            var list = HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(whole, "1");
            Assert.Equal(new[] { "A:4" }, list.Select(x => x.ISO_IsoNo + ":" + x.MatchCount.ToString("0")));
            Assert.Same(list, HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterialList());

            // Partial amounts: B gets the 6 left, C the 3 in stock.
            string part = MakePipesAndStock();
            list = HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(part, "2");
            Assert.Equal(new[] { "A:4", "B:6", "C:3" }, list.Select(x => x.ISO_IsoNo + ":" + x.MatchCount.ToString("0")));
            Assert.Empty(HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(NewId(), "2"));

            HJGL_Match_PipeMaterialService.UpdateHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { PipeMaterialId = link.PipeMaterialId, MaterialId = link.MaterialId, ISO_ID = link.ISO_ID, NeedCount = 4, UsedCount = 4 });
            Assert.Equal(0m, Fresh().HJGL_View_MatchPipeMaterial.Single(x => x.PipeMaterialId == a.PipeMaterialId).NowNeedCount);
            HJGL_Match_PipeMaterialService.DeleteHJGL_Match_PipeMaterial(link.PipeMaterialId);
            Assert.Null(HJGL_Match_PipeMaterialService.GetHJGL_Match_PipeMaterialByPipeMaterialId(link.PipeMaterialId));
        }

        [Fact]
        public void InStorageItemsOfAPostedIntakeAreTakenBackOutOfStockOnDelete()
        {
            string material = NewId(), other = NewId(), posted = NewId(), draft = NewId();
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), MaterialId = material, InCount = 50, OutCount = 0 });
            HJGL_Match_InStorageService.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = posted, InStorageCode = "RK1", State = "0", InTime = DateTime.Today });
            HJGL_Match_InStorageService.UpdateHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = posted, InStorageCode = "RK1", State = "1" });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = posted, MaterialId = material, InCount = 5 });
            var item = HJGL_Match_InStorageItemService.GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(posted, material);
            HJGL_Match_InStorageItemService.UpdateInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = item.InStorageItemId, InCount = 20 });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = posted, MaterialId = other, InCount = 1 });
            Assert.Equal(2, HJGL_Match_InStorageItemService.getInStorageItemByInStorageId(posted).Count);

            HJGL_Match_InStorageItemService.DelInStorageItemByInStorageId(posted);
            Assert.Equal(30m, Fresh().HJGL_Match_Storage.Single(x => x.MaterialId == material).InCount);
            Assert.Empty(Fresh().HJGL_Match_InStorageItem.Where(x => x.InStorageId == posted));

            // An intake not in State "1" leaves stock alone.
            HJGL_Match_InStorageService.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = draft, State = "0" });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = draft, MaterialId = material, InCount = 7 });
            HJGL_Match_InStorageItemService.DelInStorageItemByInStorageId(draft);
            Assert.Equal(30m, Fresh().HJGL_Match_Storage.Single(x => x.MaterialId == material).InCount);

            HJGL_Match_InStorageService.DeleteHJGL_Match_InStorage(posted);
            Assert.Null(HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(posted));
        }

        [Fact]
        public void StockInKeepsItsUsedAndRecycledAmountsAndIsCountedByWeld()
        {
            string id = NewId(), weld = NewId();
            StockInService.AddStockIn(new Weld_StockIn { StockInId = id, WeldId = weld, Amount = 100, RecycleAmount = 10, Number = "P1" });
            StockInService.UpdateStockInUsingAmount(id, 5, 3);
            StockInService.UpdateStockInAmount(id, 4);
            StockInService.UpdateStockInAmount(id, 4, 6);
            StockInService.WarrantybookSure(id, true, "王五");
            StockInService.UpdateStockIn1(new Weld_StockIn { StockInId = id, WeldId = weld, HeartNo = "H9" });
            var s = Fresh().Weld_StockIn.Single(x => x.StockInId == id);
            Assert.Equal(5m, s.UsingAmount);
            Assert.Equal(13m, s.RecycleAmount);
            Assert.Equal(100m, s.Amount);
            Assert.True(s.IsSure);
            Assert.Equal("王五", s.SureMan);
            Assert.Equal("H9", s.HeartNo);

            StockInService.AddStockIn(new Weld_StockIn { StockInId = NewId(), WeldId = weld });
            Assert.Equal(2, StockInService.GetStockInByWeldId(weld));
            Assert.Equal(2, StockInService.GetStockInListByWeldId(weld).Count);
            StockInService.DeleteStockInById(id);
            Assert.Equal(1, StockInService.GetStockInByWeldId(weld));
        }

        [Fact]
        public void UsagePlanIsSubmittedFinishedCancelledAndASlotHoldsFour()
        {
            string welder = NewId(), weld = NewId(), slot = NewId();
            DateTime day = DateTime.Today;
            string[] ids = Enumerable.Range(0, 4).Select(i => NewId()).ToArray();
            foreach (string id in ids.Take(3))
            {
                UsingPlanService.AddUsingPlan(new Weld_UsingPlan { UsingPlanId = id, WeldId = weld, UsingManOne = welder, InPutDate = day, OrderDate = day, OrderTime = slot, IsCancel = false, Amount = 2 });
            }
            Assert.False(UsingPlanService.IsFullOrderTime(day, slot));
            UsingPlanService.AddUsingPlan(new Weld_UsingPlan { UsingPlanId = ids[3], WeldId = weld, UsingManOne = welder, InPutDate = day, OrderDate = day, OrderTime = slot });
            Assert.True(UsingPlanService.IsFullOrderTime(day, slot));
            Assert.False(UsingPlanService.IsFullOrderTime(day.AddDays(1), slot));

            UsingPlanService.UpdateIsSubmit(ids[0]);
            UsingPlanService.UpdateIsFinish(ids[0], "赵六");
            UsingPlanService.UpdateIsCancel(ids[1], "不用了");
            UsingPlanService.UpdateIsNeedConfirm(ids[2], true);
            var plan = Fresh().Weld_UsingPlan.Single(x => x.UsingPlanId == ids[0]);
            Assert.True(plan.IsSubmit == true && plan.IsFinish == true && plan.FinishMan == "赵六");
            var cancelled = Fresh().Weld_UsingPlan.Single(x => x.UsingPlanId == ids[1]);
            Assert.True(cancelled.IsCancel == true && cancelled.CancelResult == "不用了" && cancelled.CancelDate.HasValue);
            Assert.True(UsingPlanService.GetUsingPlanById(ids[2]).IsNeedConfirm);

            // The current slot: the cancelled plan and the one whose IsCancel is null are left out.
            Assert.Equal(new[] { ids[0], ids[2] }.OrderBy(x => x), UsingPlanService.GetWelderCurTimePlan(welder, day, slot).Select(x => x.UsingPlanId).OrderBy(x => x));
            Assert.Equal(4, UsingPlanService.GetUsingPlanByWelderId(welder).Count);
            Assert.Equal(4, UsingPlanService.GetUsingPlanByWeldId(weld));

            UsingPlanService.UpdateUsingPlanIsFinish(ids[0], false);
            Assert.False(Fresh().Weld_UsingPlan.Single(x => x.UsingPlanId == ids[0]).IsFinish);
            UsingPlanService.DeleteUsingPlanById(ids[3]);
            Assert.Equal(3, UsingPlanService.GetUsingPlanByWeldId(weld));
        }

        [Fact]
        public void UsageIsClosedOnTimeConfirmedAndSummedByPlan()
        {
            string plan = NewId(), project = NewId(), welder = NewId(), id = NewId();
            UsingMatService.AddUsingMat(new Weld_UsingMat { UsingMatId = id, ProjectId = project, UsingPlanId = plan, UsingMan = welder, Amount = 2.5m, TwoAmount = 9 });
            UsingMatService.AddUsingMat(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = project, UsingPlanId = plan, UsingMan = welder });
            UsingMatService.AddUsingMat(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = project, UsingPlanId = plan, UsingMan = NewId(), Amount = 1 });
            Assert.Equal(3.5m, UsingMatService.GetUsingAmountSum(plan));
            Assert.Equal(0m, UsingMatService.GetUsingAmountSum(NewId()));
            Assert.NotNull(UsingMatService.GetUsingMatByPlanId(plan));

            UsingMatService.UsingMatIsColse(id, true);
            UsingMatService.UsingMatIsOnTime(id, true);
            UsingMatService.WelderConfirm(id, true);
            UsingMatService.StoreManConfirm(id, false);
            var m = Fresh().Weld_UsingMat.Single(x => x.UsingMatId == id);
            Assert.True(m.IsClose == true && m.IsOnTime == true && m.IsWelderConfirm == true && m.IsStoreManConfirm == false);
            UsingMatService.StoreManConfirm(id, true);
            UsingMatService.WelderConfirm(id, false);
            Assert.False(Fresh().Weld_UsingMat.Single(x => x.UsingMatId == id).IsStoreManConfirm);

            UsingMatService.UpdateUsingMat(new Weld_UsingMat { UsingMatId = id, ProjectId = project, UsingPlanId = plan, UsingMan = welder, Amount = 4 });
            Assert.Equal(5m, UsingMatService.GetUsingAmountSum(plan));
            Assert.True(Fresh().Weld_UsingMat.Single(x => x.UsingMatId == id).IsClose);
            UsingMatService.DeleteUsingMatByWelderIdProjectId(welder, project);
            Assert.Equal(1m, UsingMatService.GetUsingAmountSum(plan));
            Assert.Null(UsingMatService.GetUsingMatById(id));
        }

        [Fact]
        public void WeldRecordInIsAddedUpdatedAndDeleted()
        {
            string id = NewId(), welder = NewId();
            WeldRecordInService.AddWeldRecor(new WeldRecordIn { WeldRecordInId = id, WelderId = welder, WeldMothed = "GTAW", WeldingDate = DateTime.Today });
            Assert.Equal("GTAW", Fresh().WeldRecordIn.Single(x => x.WeldRecordInId == id).WeldMothed);
            Assert.Equal(id, WeldRecordInService.GetWeldRecorByWelderId(welder).WeldRecordInId);
            WeldRecordInService.UpdateWeldRecor(new WeldRecordIn { WeldRecordInId = id, WelderId = welder, WeldMothed = "SMAW", WeldJoint = "J1" });
            Assert.Equal("SMAW", Fresh().WeldRecordIn.Single(x => x.WeldRecordInId == id).WeldMothed);
            Assert.Equal("J1", WeldRecordInService.GetWeldRecorById(id).WeldJoint);
            WeldRecordInService.DeleteWeldRecorById(id);
            Assert.Null(WeldRecordInService.GetWeldRecorById(id));
        }

        [Fact]
        public void PassRateAndItsStatisticsAreKeptByYearAndMonth()
        {
            string id = NewId(), year = NewId();
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { RateId = id, UnitId = "U1", Years = year, Months = "3", TotalFilmNum = 99 });
            Assert.True(WelderOKRateService.IsExistYearMonth(year, "3"));
            Assert.False(WelderOKRateService.IsExistYearMonth(year, "4"));
            Assert.Null(Fresh().Sp_WelderOKRate.Single(x => x.RateId == id).TotalFilmNum);
            WelderOKRateService.UpdateWelderOKRate(new Sp_WelderOKRate { RateId = id, TotalFilmNum = 20, OnePassFilmNum = 19, OKRate = 95m });
            var rate = Fresh().Sp_WelderOKRate.Single(x => x.RateId == id);
            Assert.True(rate.TotalFilmNum == 20 && rate.OKRate == 95m && rate.Years == year);
            WelderOKRateService.DeleteWelderOKRate(id);
            Assert.Null(WelderOKRateService.GetWelderOKRate(id));

            WelderOKRateStatisticsService.AddWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = id, Years = year, Months = "3", TotalFilmNum = 10, OKRate = 90m });
            Assert.True(WelderOKRateStatisticsService.IsExistYearMonth(year, "3"));
            Assert.False(WelderOKRateStatisticsService.IsExistYearMonth(year, "03"));
            WelderOKRateStatisticsService.UpdateWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = id, Years = "x", TotalFilmNum = 12, OKRate = 75m });
            var st = Fresh().Sp_WelderOKRateStatistics.Single(x => x.RateId == id);
            Assert.True(st.TotalFilmNum == 12 && st.OKRate == 75m && st.Years == year);
            WelderOKRateStatisticsService.DeleteWelderOKRateStatistics(id);
            Assert.Null(WelderOKRateStatisticsService.GetWelderOKRateStatistics(id));
        }
    }
}
