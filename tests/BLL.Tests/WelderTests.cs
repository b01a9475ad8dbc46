/*
 * Tests the welder service, called unqualified through the static using. AddWelder adds a welder
 * with a unique code and reads the row back by that code, because the service replaces the id it
 * is given. One test covers code and card clashes, updates, deletes and how the face-training flag
 * spreads over welders sharing an identity card. The other covers the dropdown lists built from
 * unit, project links and usage plans. Final checks use a fresh SGGLDB so they read committed
 * values.
 */
using System;
using System.Linq;
using BLL;
using Model;
using Xunit;
using static BLL.HJGL_PersonManageService;

namespace BLL.Tests
{
    /// <summary>Welders, and the rules and lists that rest on them.</summary>
    public class WelderTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }

        private static HJGL_BS_Welder AddWelder(string unit, string card, bool? onGuard = true)
        {
            // "W" and twelve hex digits of a Guid give a code no other test uses.
            string code = "W" + Guid.NewGuid().ToString("N").Substring(0, 12);
            AddBSWelder(new HJGL_BS_Welder { WED_ID = "ignored", WED_Code = code, WED_Name = "焊工" + code, WED_Unit = unit, IdentityCard = card, WED_IfOnGuard = onGuard, IsFaceTrain = false });
            // Looking up by code is needed because AddBSWelder does not keep "ignored" as the id;
            // it also drops the false IsFaceTrain, leaving null.
            return Funs.DB.HJGL_BS_Welder.First(x => x.WED_Code == code);
        }

        [Fact]
        public void WelderIsAddedCheckedUpdatedFaceTrainedAndDeleted()
        {
            string unit = NewId(), card = NewId();
            var w = AddWelder(unit, card);
            Assert.NotEqual("ignored", w.WED_ID);
            Assert.Null(w.IsFaceTrain);
            Assert.Equal(w.WED_ID, GetWelderByIdentityCard(card).WED_ID);

            // A code or card held by another welder clashes; the welder's own row does not.
            Assert.Equal(new[] { true, false, true, false }, new[] { IsExistWEDCode(w.WED_Code, null), IsExistWEDCode(w.WED_Code, w.WED_ID), IsExistIdentityCard(card, NewId()), IsExistIdentityCard(card, w.WED_ID) });

            UpdateBSWelder(new HJGL_BS_Welder { WED_ID = w.WED_ID, WED_Code = w.WED_Code, WED_Name = "改名", IdentityCard = card, WED_IfOnGuard = false, SizesMax = 60m });
            // The card no longer finds the welder once it is off guard.
            Assert.Null(GetWelderByIdentityCard(card));

            // A second, off-guard welder with the same card, so two rows share it below.
            AddWelder(unit, card, false);
            string goneCard = NewId();
            DeleteBSWelder(AddWelder(unit, goneCard).WED_ID);
            Assert.False(IsExistIdentityCard(goneCard, null));

            // The passed flag goes to every welder holding the card; a welder with no card shares it with none.
            var noCard = AddWelder(unit, "");
            var otherNoCard = AddWelder(unit, "");
            UpdateBSWelderIsFaceTrain(new HJGL_BS_Welder { WED_ID = w.WED_ID, IsFaceTrain = true });
            // The later false wins for both holders of the card.
            UpdateBSWelderIsFaceTrain(new HJGL_BS_Welder { WED_ID = w.WED_ID, IsFaceTrain = false });
            UpdateBSWelderIsFaceTrain(new HJGL_BS_Welder { WED_ID = noCard.WED_ID, IsFaceTrain = true });
            // A fresh context reads stored values rather than the objects Funs.DB tracks.
            using (var db = new SGGLDB(Funs.ConnString))
            {
                Assert.Equal(new bool?[] { false, false }, db.HJGL_BS_Welder.Where(x => x.IdentityCard == card).Select(x => x.IsFaceTrain).ToArray());
                Assert.Equal(new bool?[] { true, null }, new[] { noCard, otherNoCard }.Select(n => db.HJGL_BS_Welder.First(x => x.WED_ID == n.WED_ID).IsFaceTrain).ToArray());
                // UpdateBSWelder stored SizesMax.
                Assert.Equal(60m, db.HJGL_BS_Welder.First(x => x.WED_ID == w.WED_ID).SizesMax);
            }
        }

        [Fact]
        public void WelderListsByUnitProjectAndUsingPlan()
        {
            string unit = NewId(), project = NewId(), project2 = NewId();
            var a = AddWelder(unit, NewId());
            var b = AddWelder(unit, NewId());
            var c = AddWelder(NewId(), NewId());
            var db = Funs.DB;
            db.Project_Welder.InsertAllOnSubmit(new[] {
                new Project_Welder { ProjectId = project, WED_ID = a.WED_ID, IsSelected = true, IsApprove = true },
                new Project_Welder { ProjectId = project2, WED_ID = a.WED_ID, IsSelected = true, IsApprove = true },
                new Project_Welder { ProjectId = project, WED_ID = b.WED_ID, IsSelected = true, IsApprove = false },
                new Project_Welder { ProjectId = project, WED_ID = c.WED_ID, IsSelected = true, IsApprove = true } });
            string plan1 = NewId(), plan2 = NewId(), plan3 = NewId();
            db.Weld_UsingPlan.InsertOnSubmit(new Weld_UsingPlan { UsingPlanId = plan1, UsingManOne = a.WED_ID });
            db.Weld_UsingPlan.InsertOnSubmit(new Weld_UsingPlan { UsingPlanId = plan2, UsingManOne = a.WED_ID, UsingManTwo = c.WED_ID });
            db.Weld_UsingPlan.InsertOnSubmit(new Weld_UsingPlan { UsingPlanId = plan3, UsingManOne = NewId(), UsingManTwo = c.WED_ID });
            db.SubmitChanges();

            // By unit: a welder in two projects is listed once; b is in a project but not approved.
            var byUnit = GetWelderByUnit(unit);
            Assert.Equal(new[] { a.WED_ID, b.WED_ID }.OrderBy(x => x), byUnit.Select(x => x.Value).OrderBy(x => x));
            // An unknown unit gives null, not an empty list.
            Assert.Null(GetWelderByUnit(NewId()));

            // By project: only selected and approved welders, ordered by code; the code list's value is the code.
            var expected = new[] { a, c }.OrderBy(x => x.WED_Code, StringComparer.Ordinal).ToList();
            Assert.Equal(expected.Select(x => x.WED_Code), GetProjectWelderCodeList(project).Select(x => x.Value));
            Assert.Equal(expected.Select(x => x.WED_ID), GetProjectWelderList(project).Select(x => x.Value));

            // By usage plan: one or two welders, a blank item for a welder that is gone, null without a plan.
            Assert.Equal(new[] { a.WED_ID }, GetWelderByUsingPlan(plan1).Select(x => x.Value));
            Assert.Equal(new[] { a.WED_ID, c.WED_ID }, GetWelderByUsingPlan(plan2).Select(x => x.Value));
            // The first id of plan3 is no welder, so its item has an empty value.
            Assert.Equal(new[] { "", c.WED_ID }, GetWelderByUsingPlan(plan3).Select(x => x.Value));
            Assert.Null(GetWelderByUsingPlan(NewId()));
        }
    }
}
