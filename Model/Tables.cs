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
        public Table<HJGL_Match_Material> HJGL_Match_Material { get { return GetTable<HJGL_Match_Material>(); } }
        public Table<HJGL_Match_PipeMaterial> HJGL_Match_PipeMaterial { get { return GetTable<HJGL_Match_PipeMaterial>(); } }
        public Table<HJGL_PW_IsoInfo> HJGL_PW_IsoInfo { get { return GetTable<HJGL_PW_IsoInfo>(); } }
        public Table<HJGL_View_MatchPipeMaterial> HJGL_View_MatchPipeMaterial { get { return GetTable<HJGL_View_MatchPipeMaterial>(); } }
        public Table<HJGL_Match_Storage> HJGL_Match_Storage { get { return GetTable<HJGL_Match_Storage>(); } }
        public Table<HJGL_Match_InStorage> HJGL_Match_InStorage { get { return GetTable<HJGL_Match_InStorage>(); } }
        public Table<HJGL_Match_InStorageItem> HJGL_Match_InStorageItem { get { return GetTable<HJGL_Match_InStorageItem>(); } }
        public Table<Weld_StockIn> Weld_StockIn { get { return GetTable<Weld_StockIn>(); } }
        public Table<Weld_UsingPlan> Weld_UsingPlan { get { return GetTable<Weld_UsingPlan>(); } }
        public Table<Weld_UsingMat> Weld_UsingMat { get { return GetTable<Weld_UsingMat>(); } }
        public Table<WeldRecordIn> WeldRecordIn { get { return GetTable<WeldRecordIn>(); } }
        public Table<Sp_WelderOKRate> Sp_WelderOKRate { get { return GetTable<Sp_WelderOKRate>(); } }
        public Table<Sp_WelderOKRateStatistics> Sp_WelderOKRateStatistics { get { return GetTable<Sp_WelderOKRateStatistics>(); } }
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

    [Table(Name = "HJGL_Match_Material")]
    public partial class HJGL_Match_Material
    {
        [Column(IsPrimaryKey = true)] public string MaterialId { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Standard { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UNIT { get; set; }
        [Column] public string SteelName { get; set; }
    }

    [Table(Name = "HJGL_Match_PipeMaterial")]
    public partial class HJGL_Match_PipeMaterial
    {
        [Column(IsPrimaryKey = true)] public string PipeMaterialId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MaterialId { get; set; }
        [Column] public string ISO_ID { get; set; }
        [Column] public decimal? NeedCount { get; set; }
        [Column] public decimal? UsedCount { get; set; }
    }

    [Table(Name = "HJGL_PW_IsoInfo")]
    public partial class HJGL_PW_IsoInfo
    {
        [Column(IsPrimaryKey = true)] public string ISO_ID { get; set; }
        [Column] public string ISO_IsoNo { get; set; }
    }

    [Table(Name = "HJGL_View_MatchPipeMaterial")]
    public partial class HJGL_View_MatchPipeMaterial
    {
        [Column(IsPrimaryKey = true)] public string PipeMaterialId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MaterialId { get; set; }
        [Column] public string ISO_IsoNo { get; set; }
        [Column] public decimal? NeedCount { get; set; }
        [Column] public decimal? UsedCount { get; set; }
        [Column] public decimal? NowNeedCount { get; set; }
    }

    [Table(Name = "HJGL_Match_Storage")]
    public partial class HJGL_Match_Storage
    {
        [Column(IsPrimaryKey = true)] public string StorageId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MaterialId { get; set; }
        [Column] public decimal? InCount { get; set; }
        [Column] public decimal? OutCount { get; set; }
    }

    [Table(Name = "HJGL_Match_InStorage")]
    public partial class HJGL_Match_InStorage
    {
        [Column(IsPrimaryKey = true)] public string InStorageId { get; set; }
        [Column] public string InStorageCode { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UnitId { get; set; }
        [Column] public DateTime? InTime { get; set; }
        [Column] public string CompileMan { get; set; }
        [Column] public string State { get; set; }
    }

    [Table(Name = "HJGL_Match_InStorageItem")]
    public partial class HJGL_Match_InStorageItem
    {
        [Column(IsPrimaryKey = true)] public string InStorageItemId { get; set; }
        [Column] public string InStorageId { get; set; }
        [Column] public string MaterialId { get; set; }
        [Column] public decimal? InCount { get; set; }
    }

    [Table(Name = "Weld_StockIn")]
    public partial class Weld_StockIn
    {
        [Column(IsPrimaryKey = true)] public string StockInId { get; set; }
        [Column] public string WeldId { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public decimal? Weight { get; set; }
        [Column] public decimal? RecycleAmount { get; set; }
        [Column] public decimal? RecycleWeight { get; set; }
        [Column] public string Materialman { get; set; }
        [Column] public DateTime? InStockDate { get; set; }
        [Column] public bool? IsReview { get; set; }
        [Column] public string ReviewMan { get; set; }
        [Column] public DateTime? ReviewDate { get; set; }
        [Column] public string ReviewResult { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public string Warrantybook { get; set; }
        [Column] public string HeartNo { get; set; }
        [Column] public string SupplierId { get; set; }
        [Column] public string UnitStoreId { get; set; }
        [Column] public string Flag { get; set; }
        [Column] public decimal? UsingAmount { get; set; }
        [Column] public string Number { get; set; }
        [Column] public bool? IsSure { get; set; }
        [Column] public string SureMan { get; set; }
    }

    [Table(Name = "Weld_UsingPlan")]
    public partial class Weld_UsingPlan
    {
        [Column(IsPrimaryKey = true)] public string UsingPlanId { get; set; }
        [Column] public string WeldId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UsePosition { get; set; }
        [Column] public string TeamGroupId { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string STE_Name { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public string UsingUnit { get; set; }
        [Column] public string UsingManOne { get; set; }
        [Column] public string UsingManTwo { get; set; }
        [Column] public DateTime? InPutDate { get; set; }
        [Column] public DateTime? OrderDate { get; set; }
        [Column] public string OrderTime { get; set; }
        [Column] public DateTime? CancelDate { get; set; }
        [Column] public bool? IsCancel { get; set; }
        [Column] public string CancelResult { get; set; }
        [Column] public bool? IsSubmit { get; set; }
        [Column] public string InPutMan { get; set; }
        [Column] public bool? IsSteelStru { get; set; }
        [Column] public string FinishMan { get; set; }
        [Column] public bool? IsFinish { get; set; }
        [Column] public bool? IsNeedConfirm { get; set; }
    }

    [Table(Name = "Weld_UsingMat")]
    public partial class Weld_UsingMat
    {
        [Column(IsPrimaryKey = true)] public string UsingMatId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UsePosition { get; set; }
        [Column] public string WeldId { get; set; }
        [Column] public string UsingPlanId { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public decimal? TwoAmount { get; set; }
        [Column] public string UsingMan { get; set; }
        [Column] public DateTime? UsingDate { get; set; }
        [Column] public string StoreMan { get; set; }
        [Column] public string Warrantybook { get; set; }
        [Column] public string Number { get; set; }
        [Column] public string StockInId { get; set; }
        [Column] public decimal? ReturnMatTop { get; set; }
        [Column] public bool? IsClose { get; set; }
        [Column] public bool? IsOnTime { get; set; }
        [Column] public bool? IsWelderConfirm { get; set; }
        [Column] public bool? IsStoreManConfirm { get; set; }
    }

    [Table(Name = "WeldRecordIn")]
    public partial class WeldRecordIn
    {
        [Column(IsPrimaryKey = true)] public string WeldRecordInId { get; set; }
        [Column] public string WelderId { get; set; }
        [Column] public string WeldMothed { get; set; }
        [Column] public string QualifiedProjectCode { get; set; }
        [Column] public DateTime? WeldingDate { get; set; }
        [Column] public string ProjectCode { get; set; }
        [Column] public string WeldJoint { get; set; }
    }

    [Table(Name = "Sp_WelderOKRate")]
    public partial class Sp_WelderOKRate
    {
        [Column(IsPrimaryKey = true)] public string RateId { get; set; }
        [Column] public string UnitId { get; set; }
        [Column] public string Years { get; set; }
        [Column] public string Months { get; set; }
        [Column] public int? TotalFilmNum { get; set; }
        [Column] public int? OneToatalFilmNum { get; set; }
        [Column] public int? OneToatalJointNum { get; set; }
        [Column] public int? OnePassJointNum { get; set; }
        [Column] public int? OnePassFilmNum { get; set; }
        [Column] public int? OneRepairFilmNum { get; set; }
        [Column] public int? TwoRepairFilmNum { get; set; }
        [Column] public int? ThreeRepairFilmNum { get; set; }
        [Column] public int? CRepairFilmNum { get; set; }
        [Column] public int? NoRepairFilmNum { get; set; }
        [Column] public int? KPassFilmNum { get; set; }
        [Column] public int? RMaterialFilmNum { get; set; }
        [Column] public decimal? OKRate { get; set; }
        [Column] public decimal? OKJointRate { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "Sp_WelderOKRateStatistics")]
    public partial class Sp_WelderOKRateStatistics
    {
        [Column(IsPrimaryKey = true)] public string RateId { get; set; }
        [Column] public string Years { get; set; }
        [Column] public string Months { get; set; }
        [Column] public int? TotalFilmNum { get; set; }
        [Column] public int? OneToatalFilmNum { get; set; }
        [Column] public int? OnePassFilmNum { get; set; }
        [Column] public int? OneRepairFilmNum { get; set; }
        [Column] public int? TwoRepairFilmNum { get; set; }
        [Column] public int? ThreeRepairFilmNum { get; set; }
        [Column] public int? CRepairFilmNum { get; set; }
        [Column] public int? NoRepairFilmNum { get; set; }
        [Column] public int? KPassFilmNum { get; set; }
        [Column] public int? RMaterialFilmNum { get; set; }
        [Column] public decimal? OKRate { get; set; }
        [Column] public string Remark { get; set; }
    }
}
