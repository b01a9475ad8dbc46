// Generated LINQ to SQL mapping of the SGGLDB tables and views that BLL uses: only the members BLL reads or writes.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Model
{
    public partial class SGGLDB
    {
        public Table<Sys_User> Sys_User { get { return GetTable<Sys_User>(); } }
        public Table<HJGL_BS_Welder> HJGL_BS_Welder { get { return GetTable<HJGL_BS_Welder>(); } }
        public Table<HJGL_BS_WeldMaterial> HJGL_BS_WeldMaterial { get { return GetTable<HJGL_BS_WeldMaterial>(); } }
        public Table<HJGL_BS_Equipment> HJGL_BS_Equipment { get { return GetTable<HJGL_BS_Equipment>(); } }
        public Table<HJGL_BS_Steel> HJGL_BS_Steel { get { return GetTable<HJGL_BS_Steel>(); } }
        public Table<HJGL_BS_MaterialCompare> HJGL_BS_MaterialCompare { get { return GetTable<HJGL_BS_MaterialCompare>(); } }
        public Table<HJGL_BS_MaterialGroup> HJGL_BS_MaterialGroup { get { return GetTable<HJGL_BS_MaterialGroup>(); } }
        public Table<HJGL_BS_MaterialStandard> HJGL_BS_MaterialStandard { get { return GetTable<HJGL_BS_MaterialStandard>(); } }
        public Table<HJGL_BS_Service> HJGL_BS_Service { get { return GetTable<HJGL_BS_Service>(); } }
        public Table<HJGL_BS_WeldControl> HJGL_BS_WeldControl { get { return GetTable<HJGL_BS_WeldControl>(); } }
    }

    [Table(Name = "Sys_User")]
    public partial class Sys_User
    {
        [Column(IsPrimaryKey = true)] public string UserId { get; set; }
        [Column] public string Account { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string UserCode { get; set; }
        [Column] public string Password { get; set; }
        [Column] public bool? IsPost { get; set; }
    }

    [Table(Name = "HJGL_BS_Welder")]
    public partial class HJGL_BS_Welder
    {
        [Column(IsPrimaryKey = true)] public string WED_ID { get; set; }
        [Column] public string WED_Code { get; set; }
        [Column] public string WED_Name { get; set; }
        [Column] public string IdentityCard { get; set; }
        [Column] public DateTime? LimitDate { get; set; }
    }

    [Table(Name = "HJGL_BS_WeldMaterial")]
    public partial class HJGL_BS_WeldMaterial
    {
        [Column(IsPrimaryKey = true)] public string WMT_ID { get; set; }
        [Column] public string WMT_MatCode { get; set; }
        [Column] public string WMT_MatName { get; set; }
        [Column] public string WMT_MatType { get; set; }
        [Column] public string WMT_Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_Equipment")]
    public partial class HJGL_BS_Equipment
    {
        [Column(IsPrimaryKey = true)] public string EquipmentId { get; set; }
        [Column] public string EquipmentCode { get; set; }
        [Column] public string EquipmentName { get; set; }
        [Column] public string Remarks { get; set; }
        [Column] public string FocalSize { get; set; }
        [Column] public string FilmModel { get; set; }
        [Column] public string IntensifyingWay { get; set; }
        [Column] public string LineEnergy { get; set; }
    }

    [Table(Name = "HJGL_BS_Steel")]
    public partial class HJGL_BS_Steel
    {
        [Column(IsPrimaryKey = true)] public string STE_ID { get; set; }
        [Column] public string STE_Code { get; set; }
        [Column] public string STE_Name { get; set; }
        [Column] public string STE_SteelType { get; set; }
        [Column] public string STE_Remark { get; set; }
        [Column] public string MaterialType { get; set; }
        [Column] public string MaterialGroup { get; set; }
        [Column] public string HardQuaStandard { get; set; }
        [Column] public bool? IsUse { get; set; }
    }

    [Table(Name = "HJGL_BS_MaterialCompare")]
    public partial class HJGL_BS_MaterialCompare
    {
        [Column(IsPrimaryKey = true)] public string MaterialCompareId { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string WME_ID { get; set; }
        [Column] public string WMT_ID1 { get; set; }
        [Column] public string WMT_ID2 { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_MaterialGroup")]
    public partial class HJGL_BS_MaterialGroup
    {
        [Column(IsPrimaryKey = true)] public string MaterialGroupId { get; set; }
        [Column] public string MaterialGroupCode { get; set; }
        [Column] public string MaterialGroup { get; set; }
        [Column] public string MaterialClassId { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_MaterialStandard")]
    public partial class HJGL_BS_MaterialStandard
    {
        [Column(IsPrimaryKey = true)] public string MaterialStandardId { get; set; }
        [Column] public string MaterialStandardCode { get; set; }
        [Column] public string MaterialStandardName { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_Service")]
    public partial class HJGL_BS_Service
    {
        [Column(IsPrimaryKey = true)] public string SER_ID { get; set; }
        [Column] public string SER_Code { get; set; }
        [Column] public string SER_Name { get; set; }
        [Column] public string SER_Abbreviate { get; set; }
        [Column] public string SER_Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_WeldControl")]
    public partial class HJGL_BS_WeldControl
    {
        [Column(IsPrimaryKey = true)] public string WeldControlId { get; set; }
        [Column] public string ExecStandardId { get; set; }
        [Column] public string ISC_ID { get; set; }
        [Column] public string JotyId { get; set; }
        [Column] public string Joty_Rate { get; set; }
        [Column] public string Joty_Level { get; set; }
        [Column] public string JotyId_C { get; set; }
        [Column] public string Joty_C_Rate { get; set; }
        [Column] public string Joty_C_Level { get; set; }
        [Column] public string JotyId_D { get; set; }
        [Column] public string Joty_D_Rate { get; set; }
        [Column] public string Joty_D_Level { get; set; }
    }
}
