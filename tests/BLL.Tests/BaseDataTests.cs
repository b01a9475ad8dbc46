/*
 * Exercises the welding base-data services (consumables, equipment, steels, material compares,
 * material groups and standards, media and weld controls) through their static methods. Each test
 * adds records, reads them back, updates, lists and deletes them, then expects a lookup of the
 * deleted id to give null. Fresh GUID-based ids and codes mean lookups by code, type, group or
 * standard can only match the rows that test wrote, so the count and order assertions hold
 * whatever other rows the database holds. Several tests also pin down that an update replaces
 * every field of the row, and that code checks skip the record whose id is passed in.
 */
using System;
using System.Linq;
using BLL;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Welding base data.</summary>
    public class BaseDataTests
    {
        /// <summary>
        /// A 36-character GUID string in the default hyphenated form, used as a record id.
        /// </summary>
        private static string NewId() { return Guid.NewGuid().ToString(); }
        /// <summary>
        /// A 13-character code: "T" followed by the first 12 hex digits of a GUID with its hyphens
        /// removed, so no earlier row is likely to share it.
        /// </summary>
        private static string NewCode() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        [Fact]
        public void ConsumablesAreAddedReadUpdatedListedAndDeleted()
        {
            string code = NewCode(), type = NewCode();
            // The id given here is expected to be replaced, as the next assertion checks, so the
            // row can only be found again through its code.
            HJGL_ConsumablesService.AddConsumables(new HJGL_BS_WeldMaterial { WMT_ID = "ignored", WMT_MatCode = code, WMT_MatName = "焊丝", WMT_MatType = type });
            var added = HJGL_ConsumablesService.GetMaterialByMaterialCode(code);
            Assert.NotEqual("ignored", added.WMT_ID);
            Assert.Equal("焊丝", HJGL_ConsumablesService.getConsumablesByConsumablesId(added.WMT_ID).WMT_MatName);

            // The update passes a whole new object carrying the assigned id, and the name changes
            // to the second value, which the list check below reads back.
            HJGL_ConsumablesService.updateConsumables(new HJGL_BS_WeldMaterial { WMT_ID = added.WMT_ID, WMT_MatCode = code, WMT_MatName = "焊条", WMT_MatType = type });
            // A second material of the same type, with code + "A" and no id, gives the type list
            // two rows.
            HJGL_ConsumablesService.AddConsumables(new HJGL_BS_WeldMaterial { WMT_MatCode = code + "A", WMT_MatType = type });
            var list = HJGL_ConsumablesService.GetMaterialList(type);
            // Since code is a prefix of code + "A", this expected order is the ascending order of
            // the material codes. The list must hold exactly these two, so no other row may carry
            // this fresh type.
            Assert.Equal(new[] { code, code + "A" }, list.Select(x => x.WMT_MatCode).ToArray());
            Assert.Equal("焊条", list[0].WMT_MatName);
            // A null type is expected to give an empty list rather than every material.
            Assert.Empty(HJGL_ConsumablesService.GetMaterialList(null));

            HJGL_ConsumablesService.DeleteConsumables(added.WMT_ID);
            Assert.Null(HJGL_ConsumablesService.getConsumablesByConsumablesId(added.WMT_ID));
        }

        [Fact]
        public void EquipmentIsAddedReadUpdatedListedAndDeleted()
        {
            string id = NewId(), code = NewCode();
            HJGL_EquipmentService.AddEquipment(new HJGL_BS_Equipment { EquipmentId = id, EquipmentCode = code, EquipmentName = "X射线机", FilmModel = "T3" });
            // Equipment keeps the id the test gives it, unlike consumables, so it is read back by
            // that id directly.
            Assert.Equal("T3", HJGL_EquipmentService.GetEquipmentById(id).FilmModel);

            // This update leaves FilmModel unset. The null asserted below shows the update writes
            // every field from the passed object instead of keeping the stored value.
            HJGL_EquipmentService.UpdateEquipment(new HJGL_BS_Equipment { EquipmentId = id, EquipmentCode = code, EquipmentName = "γ源" });
            var e = HJGL_EquipmentService.GetEquipmentList().Single(x => x.EquipmentId == id);
            Assert.Equal("γ源", e.EquipmentName);
            Assert.Null(e.FilmModel);

            HJGL_EquipmentService.DeleteEquipmentById(id);
            Assert.Null(HJGL_EquipmentService.GetEquipmentById(id));
        }

        [Fact]
        public void SteelIsAddedReadUpdatedListedAndDeleted()
        {
            string code = NewCode();
            // Steel is added without an id and found again by its code, as with consumables.
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = code, STE_Name = "20#", IsUse = true });
            var steel = HJGL_MaterialService.GetSteelBySteelCode(code);
            Assert.Equal("20#", HJGL_MaterialService.GetSteelBySteID(steel.STE_ID).STE_Name);
            Assert.Contains(HJGL_MaterialService.GetSteelList(), x => x.STE_ID == steel.STE_ID);

            // Turning IsUse to false is expected to drop the steel from GetSteelList, as the
            // assertion below checks, so that list holds only steels in use.
            HJGL_MaterialService.UpdateSteel(new HJGL_BS_Steel { STE_ID = steel.STE_ID, STE_Code = code, STE_Name = "Q345", IsUse = false });
            Assert.Equal("Q345", HJGL_MaterialService.GetSteelBySteID(steel.STE_ID).STE_Name);
            Assert.DoesNotContain(HJGL_MaterialService.GetSteelList(), x => x.STE_ID == steel.STE_ID);

            HJGL_MaterialService.DeleteSteel(steel.STE_ID);
            Assert.Null(HJGL_MaterialService.GetSteelBySteID(steel.STE_ID));
        }

        [Fact]
        public void SteelsAreFoundByMaterialTypeAndByGroup()
        {
            string type = NewCode(), group = NewCode();
            // Three steels: the first two share the type and the first and third share the group.
            // The values with a "B" suffix are near misses.
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = NewCode(), MaterialType = type, MaterialGroup = group });
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = NewCode(), MaterialType = type, MaterialGroup = group + "B" });
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = NewCode(), MaterialType = type + "B", MaterialGroup = group });

            // Two each: for the type, the first two rows count and the third does not, because its
            // type is type + "B". Matching is therefore expected on the whole value, not on a
            // prefix.
            Assert.Equal(2, HJGL_MaterialService.GetSteelByMaterialType(type).Count);
            Assert.Equal(2, HJGL_MaterialService.GetSteelByMaterialGroup(group).Count);
        }

        [Fact]
        public void MaterialCompareIsAddedReadUpdatedAndDeleted()
        {
            string ste = NewId(), wme = NewId();
            // No MaterialCompareId is given, so the row is found again by its steel and
            // weld-method pair.
            HJGL_MaterialCompareService.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = wme, WMT_ID1 = "w1" });
            var mc = HJGL_MaterialCompareService.GetMaterialCompare(ste, wme);
            Assert.Equal("w1", HJGL_MaterialCompareService.getMaterialCompare(mc.MaterialCompareId).WMT_ID1);

            // The update repeats every field and adds WMT_ID2, which is read back next.
            HJGL_MaterialCompareService.updateMaterialCompare(new HJGL_BS_MaterialCompare { MaterialCompareId = mc.MaterialCompareId, STE_ID = ste, WME_ID = wme, WMT_ID1 = "w1", WMT_ID2 = "w2" });
            Assert.Equal("w2", HJGL_MaterialCompareService.getMaterialCompare(mc.MaterialCompareId).WMT_ID2);
            // SearchList is expected to return exactly one entry, whose Value is "STE_Name".
            Assert.Equal("STE_Name", HJGL_MaterialCompareService.SearchList().Single().Value);

            HJGL_MaterialCompareService.DeleteMaterialCompare(mc.MaterialCompareId);
            Assert.Null(HJGL_MaterialCompareService.GetMaterialCompare(ste, wme));
        }

        [Fact]
        public void MaterialComparesAreCountedByWeldMethodSteelAndMaterialAndPairsAreUnique()
        {
            string ste = NewId(), wme = NewId(), wmt = NewId();
            // Row 1 holds wmt in both material columns, row 2 holds it only in WMT_ID2, and row 3
            // shares only wme.
            HJGL_MaterialCompareService.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = wme, WMT_ID1 = wmt, WMT_ID2 = wmt });
            HJGL_MaterialCompareService.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = NewId(), WMT_ID2 = wmt });
            HJGL_MaterialCompareService.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = NewId(), WME_ID = wme, WMT_ID1 = NewId() });

            // wme appears in rows 1 and 3, and ste in rows 1 and 2, giving 2 each. For wmt, rows 1
            // and 2 also give 2, so a row holding the material in both columns counts once, and
            // either column is enough.
            Assert.Equal(2, HJGL_MaterialCompareService.GetMaterialCompareCountByWME(wme));
            Assert.Equal(2, HJGL_MaterialCompareService.GetMaterialCompareCountByste(ste));
            Assert.Equal(2, HJGL_MaterialCompareService.GetMaterialCompareCountByWMT(wmt));
            Assert.Equal(0, HJGL_MaterialCompareService.GetMaterialCompareCountByWMT(NewId()));

            // Two rows have ste but only one also has wme, so the pair lookup is unique here.
            string id = HJGL_MaterialCompareService.GetMaterialCompare(ste, wme).MaterialCompareId;
            // The third argument is an id to exclude. Another id finds the pair taken, while the
            // pair's own id does not, which is what editing that same row needs.
            Assert.True(HJGL_MaterialCompareService.IsExistMaterialCompare(ste, wme, NewId()));
            Assert.False(HJGL_MaterialCompareService.IsExistMaterialCompare(ste, wme, id));
        }

        [Fact]
        public void MaterialGroupIsAddedReadUpdatedListedAndDeleted()
        {
            string id = NewId(), cls = NewId();
            // Two groups of one class, coded B2 and B1. The first is later recoded to B3.
            HJGL_MaterialGroupService.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = id, MaterialGroupCode = "B2", MaterialGroup = "Fe-3", MaterialClassId = cls });
            HJGL_MaterialGroupService.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = NewId(), MaterialGroupCode = "B1", MaterialClassId = cls });
            Assert.Equal("Fe-3", HJGL_MaterialGroupService.GetMaterialGroupById(id).MaterialGroup);

            HJGL_MaterialGroupService.UpdateMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = id, MaterialGroupCode = "B3", MaterialGroup = "Fe-4", MaterialClassId = cls });
            // The class list is expected in ascending code order, B1 before B3, and to hold only
            // these two rows.
            Assert.Equal(new[] { "B1", "B3" }, HJGL_MaterialGroupService.GetMaterialGroupByMaterialClassId(cls).Select(x => x.MaterialGroupCode).ToArray());

            HJGL_MaterialGroupService.DeleteMaterialGroupById(id);
            Assert.Null(HJGL_MaterialGroupService.GetMaterialGroupById(id));
        }

        [Fact]
        public void MaterialStandardIsAddedReadUpdatedListedAndDeleted()
        {
            string id = NewId(), code = NewCode();
            HJGL_MaterialStandardService.AddMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = id, MaterialStandardCode = code, MaterialStandardName = "GB/T 8163" });
            Assert.Equal("GB/T 8163", HJGL_MaterialStandardService.GetMaterialStandardById(id).MaterialStandardName);

            HJGL_MaterialStandardService.UpdateMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = id, MaterialStandardCode = code, MaterialStandardName = "GB 3087" });
            // The updated name is read through the full list, filtered in memory to this id.
            Assert.Equal("GB 3087", HJGL_MaterialStandardService.GetMaterialStandardList().Single(x => x.MaterialStandardId == id).MaterialStandardName);

            HJGL_MaterialStandardService.DeleteMaterialStandardById(id);
            Assert.Null(HJGL_MaterialStandardService.GetMaterialStandardById(id));
        }

        [Fact]
        public void MediumIsAddedReadUpdatedListedAndDeleted()
        {
            string code = NewCode();
            // Media are added without an id and found again by their code.
            HJGL_MediumService.AddService(new HJGL_BS_Service { SER_Code = code, SER_Name = "蒸汽", SER_Abbreviate = "S" });
            var medium = HJGL_MediumService.GetServiceByServiceCode(code);
            Assert.Equal("S", HJGL_MediumService.GetServiceBySERID(medium.SER_ID).SER_Abbreviate);

            HJGL_MediumService.UpdateService(new HJGL_BS_Service { SER_ID = medium.SER_ID, SER_Code = code, SER_Name = "氮气", SER_Abbreviate = "N" });
            Assert.Equal("氮气", HJGL_MediumService.GetBSServiceList().Single(x => x.SER_ID == medium.SER_ID).SER_Name);

            HJGL_MediumService.DeleteService(medium.SER_ID);
            Assert.Null(HJGL_MediumService.GetServiceBySERID(medium.SER_ID));
        }

        [Fact]
        public void WeldControlIsAddedReadUpdatedAndDeleted()
        {
            string id = NewId(), std = NewId();
            // The control carries JotyId and a D rate. The update below passes neither and sets a
            // C rate instead.
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = std, JotyId = "RT", Joty_D_Rate = "10%" });
            Assert.Equal("10%", HJGL_WeldControlService.GetWeldControlById(id).Joty_D_Rate);

            HJGL_WeldControlService.UpdateWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = std, Joty_C_Rate = "20%" });
            var wc = HJGL_WeldControlService.GetWeldControlById(id);
            Assert.Equal("20%", wc.Joty_C_Rate);
            // JotyId, left out of the update, is expected to become null, so the update replaces
            // the stored fields.
            Assert.Null(wc.JotyId);

            HJGL_WeldControlService.DeleteWeldControlById(id);
            Assert.Null(HJGL_WeldControlService.GetWeldControlById(id));
        }

        [Fact]
        public void WeldControlIsFoundByItsTwoKeysAndCountedByStandard()
        {
            string std = NewId(), isc = NewId(), id = NewId();
            // Rows: 1 has std and isc, 2 has std and isc + "B", and 3 has an empty standard and
            // isc.
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = std, ISC_ID = isc });
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = NewId(), ExecStandardId = std, ISC_ID = isc + "B" });
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = NewId(), ExecStandardId = "", ISC_ID = isc });

            Assert.Equal(id, HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(isc, std).WeldControlId);
            // Called with only the ISC id, the lookup must return a row, since WeldControlId is
            // read from it, and that row must not be row 1. Of the rows with isc, that leaves row
            // 3, the one whose standard is empty.
            Assert.NotEqual(id, HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(isc).WeldControlId);
            // An unknown standard with a known ISC id gives null.
            Assert.Null(HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(isc, NewId()));
            // This method returns a count: here rows 1 and 2, which have std, while row 3 has an
            // empty standard.
            Assert.Equal(2, HJGL_WeldControlService.GetWeldControlByExecStandardId(std));
        }

        [Fact]
        public void ACodeTakenByAnotherRecordExistsButNotTheRecordsOwn()
        {
            // One code is used in six different tables, and other is an id that no record holds.
            string code = NewCode(), other = NewId();
            HJGL_ConsumablesService.AddConsumables(new HJGL_BS_WeldMaterial { WMT_MatCode = code });
            string wmt = HJGL_ConsumablesService.GetMaterialByMaterialCode(code).WMT_ID;
            // Each check takes the code and an id to exclude. With any other id the code counts as
            // taken, and with the owning record's id it does not.
            Assert.True(HJGL_ConsumablesService.IsExistConsumablesCode(code, other));
            Assert.False(HJGL_ConsumablesService.IsExistConsumablesCode(code, wmt));

            string eq = NewId();
            HJGL_EquipmentService.AddEquipment(new HJGL_BS_Equipment { EquipmentId = eq, EquipmentCode = code });
            Assert.True(HJGL_EquipmentService.IsExitEquipmentCode(code, other));
            Assert.False(HJGL_EquipmentService.IsExitEquipmentCode(code, eq));

            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = code });
            string ste = HJGL_MaterialService.GetSteelBySteelCode(code).STE_ID;
            Assert.True(HJGL_MaterialService.IsExitSteelCode(code, other));
            Assert.False(HJGL_MaterialService.IsExitSteelCode(code, ste));

            string grp = NewId();
            HJGL_MaterialGroupService.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = grp, MaterialGroupCode = code });
            Assert.True(HJGL_MaterialGroupService.IsExitMaterialGroupCode(code, other));
            Assert.False(HJGL_MaterialGroupService.IsExitMaterialGroupCode(code, grp));

            string std = NewId();
            HJGL_MaterialStandardService.AddMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = std, MaterialStandardCode = code });
            Assert.True(HJGL_MaterialStandardService.IsExitMaterialStandardCode(code, other));
            Assert.False(HJGL_MaterialStandardService.IsExitMaterialStandardCode(code, std));

            HJGL_MediumService.AddService(new HJGL_BS_Service { SER_Code = code });
            string ser = HJGL_MediumService.GetServiceByServiceCode(code).SER_ID;
            Assert.True(HJGL_MediumService.IsExitSERCode(code, other));
            Assert.False(HJGL_MediumService.IsExitSERCode(code, ser));
        }
    }
}
