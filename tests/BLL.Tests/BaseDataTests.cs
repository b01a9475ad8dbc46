using System;
using System.Linq;
using BLL;
using Model;
using Xunit;
using Consumables = BLL.HJGL_ConsumablesService;
using Equipment = BLL.HJGL_EquipmentService;
using Compares = BLL.HJGL_MaterialCompareService;
using Groups = BLL.HJGL_MaterialGroupService;
using Standards = BLL.HJGL_MaterialStandardService;
using Steels = BLL.HJGL_MaterialService;
using Media = BLL.HJGL_MediumService;
using Controls = BLL.HJGL_WeldControlService;

namespace BLL.Tests
{
    /// <summary>C1-C7, C10: welding base data.</summary>
    public class BaseDataTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }
        private static string NewCode() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        [Fact]
        public void ConsumablesAreAddedReadUpdatedListedAndDeleted()
        {
            string code = NewCode(), type = NewCode();
            Consumables.AddConsumables(new HJGL_BS_WeldMaterial { WMT_ID = "ignored", WMT_MatCode = code, WMT_MatName = "焊丝", WMT_MatType = type });
            var added = Consumables.GetMaterialByMaterialCode(code);
            Assert.NotEqual("ignored", added.WMT_ID);
            Assert.Equal("焊丝", Consumables.getConsumablesByConsumablesId(added.WMT_ID).WMT_MatName);

            Consumables.updateConsumables(new HJGL_BS_WeldMaterial { WMT_ID = added.WMT_ID, WMT_MatCode = code, WMT_MatName = "焊条", WMT_MatType = type });
            Consumables.AddConsumables(new HJGL_BS_WeldMaterial { WMT_MatCode = code + "A", WMT_MatType = type });
            var list = Consumables.GetMaterialList(type);
            Assert.Equal(new[] { code, code + "A" }, list.Select(x => x.WMT_MatCode).ToArray());
            Assert.Equal("焊条", list[0].WMT_MatName);
            Assert.Empty(Consumables.GetMaterialList(null));

            Consumables.DeleteConsumables(added.WMT_ID);
            Assert.Null(Consumables.getConsumablesByConsumablesId(added.WMT_ID));
        }

        [Fact]
        public void EquipmentIsAddedReadUpdatedListedAndDeleted()
        {
            string id = NewId(), code = NewCode();
            Equipment.AddEquipment(new HJGL_BS_Equipment { EquipmentId = id, EquipmentCode = code, EquipmentName = "X射线机", FilmModel = "T3" });
            Assert.Equal("T3", Equipment.GetEquipmentById(id).FilmModel);

            Equipment.UpdateEquipment(new HJGL_BS_Equipment { EquipmentId = id, EquipmentCode = code, EquipmentName = "γ源" });
            var e = Equipment.GetEquipmentList().Single(x => x.EquipmentId == id);
            Assert.Equal("γ源", e.EquipmentName);
            Assert.Null(e.FilmModel);

            Equipment.DeleteEquipmentById(id);
            Assert.Null(Equipment.GetEquipmentById(id));
        }

        [Fact]
        public void SteelIsAddedReadUpdatedListedAndDeleted()
        {
            string code = NewCode();
            Steels.AddSteel(new HJGL_BS_Steel { STE_Code = code, STE_Name = "20#", IsUse = true });
            var steel = Steels.GetSteelBySteelCode(code);
            Assert.Equal("20#", Steels.GetSteelBySteID(steel.STE_ID).STE_Name);
            Assert.Contains(Steels.GetSteelList(), x => x.STE_ID == steel.STE_ID);

            Steels.UpdateSteel(new HJGL_BS_Steel { STE_ID = steel.STE_ID, STE_Code = code, STE_Name = "Q345", IsUse = false });
            Assert.Equal("Q345", Steels.GetSteelBySteID(steel.STE_ID).STE_Name);
            Assert.DoesNotContain(Steels.GetSteelList(), x => x.STE_ID == steel.STE_ID);

            Steels.DeleteSteel(steel.STE_ID);
            Assert.Null(Steels.GetSteelBySteID(steel.STE_ID));
        }

        [Fact]
        public void SteelsAreFoundByMaterialTypeAndByGroup()
        {
            string type = NewCode(), group = NewCode();
            Steels.AddSteel(new HJGL_BS_Steel { STE_Code = NewCode(), MaterialType = type, MaterialGroup = group });
            Steels.AddSteel(new HJGL_BS_Steel { STE_Code = NewCode(), MaterialType = type, MaterialGroup = group + "B" });
            Steels.AddSteel(new HJGL_BS_Steel { STE_Code = NewCode(), MaterialType = type + "B", MaterialGroup = group });

            Assert.Equal(2, Steels.GetSteelByMaterialType(type).Count);
            Assert.Equal(2, Steels.GetSteelByMaterialGroup(group).Count);
        }

        [Fact]
        public void MaterialCompareIsAddedReadUpdatedAndDeleted()
        {
            string ste = NewId(), wme = NewId();
            Compares.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = wme, WMT_ID1 = "w1" });
            var mc = Compares.GetMaterialCompare(ste, wme);
            Assert.Equal("w1", Compares.getMaterialCompare(mc.MaterialCompareId).WMT_ID1);

            Compares.updateMaterialCompare(new HJGL_BS_MaterialCompare { MaterialCompareId = mc.MaterialCompareId, STE_ID = ste, WME_ID = wme, WMT_ID1 = "w1", WMT_ID2 = "w2" });
            Assert.Equal("w2", Compares.getMaterialCompare(mc.MaterialCompareId).WMT_ID2);
            Assert.Equal("STE_Name", Compares.SearchList().Single().Value);

            Compares.DeleteMaterialCompare(mc.MaterialCompareId);
            Assert.Null(Compares.GetMaterialCompare(ste, wme));
        }

        [Fact]
        public void MaterialComparesAreCountedByWeldMethodSteelAndMaterialAndPairsAreUnique()
        {
            string ste = NewId(), wme = NewId(), wmt = NewId();
            Compares.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = wme, WMT_ID1 = wmt, WMT_ID2 = wmt });
            Compares.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = NewId(), WMT_ID2 = wmt });
            Compares.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = NewId(), WME_ID = wme, WMT_ID1 = NewId() });

            Assert.Equal(2, Compares.GetMaterialCompareCountByWME(wme));
            Assert.Equal(2, Compares.GetMaterialCompareCountByste(ste));
            Assert.Equal(2, Compares.GetMaterialCompareCountByWMT(wmt));
            Assert.Equal(0, Compares.GetMaterialCompareCountByWMT(NewId()));

            string id = Compares.GetMaterialCompare(ste, wme).MaterialCompareId;
            Assert.True(Compares.IsExistMaterialCompare(ste, wme, NewId()));
            Assert.False(Compares.IsExistMaterialCompare(ste, wme, id));
        }

        [Fact]
        public void MaterialGroupIsAddedReadUpdatedListedAndDeleted()
        {
            string id = NewId(), cls = NewId();
            Groups.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = id, MaterialGroupCode = "B2", MaterialGroup = "Fe-3", MaterialClassId = cls });
            Groups.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = NewId(), MaterialGroupCode = "B1", MaterialClassId = cls });
            Assert.Equal("Fe-3", Groups.GetMaterialGroupById(id).MaterialGroup);

            Groups.UpdateMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = id, MaterialGroupCode = "B3", MaterialGroup = "Fe-4", MaterialClassId = cls });
            Assert.Equal(new[] { "B1", "B3" }, Groups.GetMaterialGroupByMaterialClassId(cls).Select(x => x.MaterialGroupCode).ToArray());

            Groups.DeleteMaterialGroupById(id);
            Assert.Null(Groups.GetMaterialGroupById(id));
        }

        [Fact]
        public void MaterialStandardIsAddedReadUpdatedListedAndDeleted()
        {
            string id = NewId(), code = NewCode();
            Standards.AddMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = id, MaterialStandardCode = code, MaterialStandardName = "GB/T 8163" });
            Assert.Equal("GB/T 8163", Standards.GetMaterialStandardById(id).MaterialStandardName);

            Standards.UpdateMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = id, MaterialStandardCode = code, MaterialStandardName = "GB 3087" });
            Assert.Equal("GB 3087", Standards.GetMaterialStandardList().Single(x => x.MaterialStandardId == id).MaterialStandardName);

            Standards.DeleteMaterialStandardById(id);
            Assert.Null(Standards.GetMaterialStandardById(id));
        }

        [Fact]
        public void MediumIsAddedReadUpdatedListedAndDeleted()
        {
            string code = NewCode();
            Media.AddService(new HJGL_BS_Service { SER_Code = code, SER_Name = "蒸汽", SER_Abbreviate = "S" });
            var medium = Media.GetServiceByServiceCode(code);
            Assert.Equal("S", Media.GetServiceBySERID(medium.SER_ID).SER_Abbreviate);

            Media.UpdateService(new HJGL_BS_Service { SER_ID = medium.SER_ID, SER_Code = code, SER_Name = "氮气", SER_Abbreviate = "N" });
            Assert.Equal("氮气", Media.GetBSServiceList().Single(x => x.SER_ID == medium.SER_ID).SER_Name);

            Media.DeleteService(medium.SER_ID);
            Assert.Null(Media.GetServiceBySERID(medium.SER_ID));
        }

        [Fact]
        public void WeldControlIsAddedReadUpdatedAndDeleted()
        {
            string id = NewId(), std = NewId();
            Controls.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = std, JotyId = "RT", Joty_D_Rate = "10%" });
            Assert.Equal("10%", Controls.GetWeldControlById(id).Joty_D_Rate);

            Controls.UpdateWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = std, Joty_C_Rate = "20%" });
            var wc = Controls.GetWeldControlById(id);
            Assert.Equal("20%", wc.Joty_C_Rate);
            Assert.Null(wc.JotyId);

            Controls.DeleteWeldControlById(id);
            Assert.Null(Controls.GetWeldControlById(id));
        }

        [Fact]
        public void WeldControlIsFoundByItsTwoKeysAndCountedByStandard()
        {
            string std = NewId(), isc = NewId(), id = NewId();
            Controls.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = std, ISC_ID = isc });
            Controls.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = NewId(), ExecStandardId = std, ISC_ID = isc + "B" });
            Controls.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = NewId(), ExecStandardId = "", ISC_ID = isc });

            Assert.Equal(id, Controls.GEtWeldControlByISCIDAndExecStandardId(isc, std).WeldControlId);
            Assert.NotEqual(id, Controls.GEtWeldControlByISCIDAndExecStandardId(isc).WeldControlId);
            Assert.Null(Controls.GEtWeldControlByISCIDAndExecStandardId(isc, NewId()));
            Assert.Equal(2, Controls.GetWeldControlByExecStandardId(std));
        }

        [Fact]
        public void ACodeTakenByAnotherRecordExistsButNotTheRecordsOwn()
        {
            string code = NewCode(), other = NewId();
            Consumables.AddConsumables(new HJGL_BS_WeldMaterial { WMT_MatCode = code });
            string wmt = Consumables.GetMaterialByMaterialCode(code).WMT_ID;
            Assert.True(Consumables.IsExistConsumablesCode(code, other));
            Assert.False(Consumables.IsExistConsumablesCode(code, wmt));

            string eq = NewId();
            Equipment.AddEquipment(new HJGL_BS_Equipment { EquipmentId = eq, EquipmentCode = code });
            Assert.True(Equipment.IsExitEquipmentCode(code, other));
            Assert.False(Equipment.IsExitEquipmentCode(code, eq));

            Steels.AddSteel(new HJGL_BS_Steel { STE_Code = code });
            string ste = Steels.GetSteelBySteelCode(code).STE_ID;
            Assert.True(Steels.IsExitSteelCode(code, other));
            Assert.False(Steels.IsExitSteelCode(code, ste));

            string grp = NewId();
            Groups.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = grp, MaterialGroupCode = code });
            Assert.True(Groups.IsExitMaterialGroupCode(code, other));
            Assert.False(Groups.IsExitMaterialGroupCode(code, grp));

            string std = NewId();
            Standards.AddMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = std, MaterialStandardCode = code });
            Assert.True(Standards.IsExitMaterialStandardCode(code, other));
            Assert.False(Standards.IsExitMaterialStandardCode(code, std));

            Media.AddService(new HJGL_BS_Service { SER_Code = code });
            string ser = Media.GetServiceByServiceCode(code).SER_ID;
            Assert.True(Media.IsExitSERCode(code, other));
            Assert.False(Media.IsExitSERCode(code, ser));
        }
    }
}
