// Generated LINQ to SQL mapping of the SGGLDB tables and views that BLL uses: only the members BLL reads or writes.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Model
{
    public partial class SGGLDB
    {
        /// <summary>
        /// Each property returns the context's Table&lt;T&gt; for one entity class below. A LINQ
        /// query written against it is translated to SQL on the table or view named in that class's
        /// Table attribute and runs only when it is enumerated. Rows added with InsertOnSubmit or
        /// removed with DeleteOnSubmit reach the database only when SubmitChanges is called.
        /// </summary>
        public Table<Sys_User> Sys_User { get { return GetTable<Sys_User>(); } }
        /// <summary>
        /// No class in this file declares an Association, so nothing loads related rows on its own:
        /// getting from a welder to its Project_Welder or HJGL_BS_WelderQualifiedProject rows takes
        /// an explicit join or a second query on WED_ID.
        /// </summary>
        public Table<HJGL_BS_Welder> HJGL_BS_Welder { get { return GetTable<HJGL_BS_Welder>(); } }
        public Table<HJGL_BS_WeldMaterial> HJGL_BS_WeldMaterial { get { return GetTable<HJGL_BS_WeldMaterial>(); } }
        public Table<HJGL_BS_Equipment> HJGL_BS_Equipment { get { return GetTable<HJGL_BS_Equipment>(); } }
        public Table<HJGL_BS_Steel> HJGL_BS_Steel { get { return GetTable<HJGL_BS_Steel>(); } }
        /// <summary>
        /// HJGL_BS_MaterialCompare holds STE_ID, WME_ID and two WMT_ID values as plain strings;
        /// because no relation is mapped, a compare row whose ids match no steel, weld method or
        /// weld material row still loads, and an inner join simply drops it.
        /// </summary>
        public Table<HJGL_BS_MaterialCompare> HJGL_BS_MaterialCompare { get { return GetTable<HJGL_BS_MaterialCompare>(); } }
        public Table<HJGL_BS_MaterialGroup> HJGL_BS_MaterialGroup { get { return GetTable<HJGL_BS_MaterialGroup>(); } }
        public Table<HJGL_BS_MaterialStandard> HJGL_BS_MaterialStandard { get { return GetTable<HJGL_BS_MaterialStandard>(); } }
        public Table<HJGL_BS_Service> HJGL_BS_Service { get { return GetTable<HJGL_BS_Service>(); } }
        public Table<HJGL_BS_WeldControl> HJGL_BS_WeldControl { get { return GetTable<HJGL_BS_WeldControl>(); } }
        /// <summary>
        /// Both regulation tables use an int? code and share the Type and IsModel columns, so their
        /// codes order numerically (2 before 10), unlike the string codes elsewhere, where "10"
        /// sorts before "2".
        /// </summary>
        public Table<Common_LawRegulation> Common_LawRegulation { get { return GetTable<Common_LawRegulation>(); } }
        public Table<Common_ConstructionStandardList> Common_ConstructionStandardList { get { return GetTable<Common_ConstructionStandardList>(); } }
        public Table<HJGL_FileControl_CompanyStandards> HJGL_FileControl_CompanyStandards { get { return GetTable<HJGL_FileControl_CompanyStandards>(); } }
        public Table<HJGL_FileControl_DomesticLawsRegulations> HJGL_FileControl_DomesticLawsRegulations { get { return GetTable<HJGL_FileControl_DomesticLawsRegulations>(); } }
        public Table<HJGL_FileControl_DomesticStandards> HJGL_FileControl_DomesticStandards { get { return GetTable<HJGL_FileControl_DomesticStandards>(); } }
        public Table<HJGL_FileControl_ForeignStandards> HJGL_FileControl_ForeignStandards { get { return GetTable<HJGL_FileControl_ForeignStandards>(); } }
        public Table<HJGL_BS_Standard> HJGL_BS_Standard { get { return GetTable<HJGL_BS_Standard>(); } }
        public Table<HJGL_BS_TestStandard> HJGL_BS_TestStandard { get { return GetTable<HJGL_BS_TestStandard>(); } }
        public Table<HJGL_WeldingProcedure_WeldingProcedure> HJGL_WeldingProcedure_WeldingProcedure { get { return GetTable<HJGL_WeldingProcedure_WeldingProcedure>(); } }
        /// <summary>
        /// An AttachFile row names its owner only by the ToKeyId string and a MenuId, not by a
        /// typed key, so one table holds attachments for records of any kind, and finding them
        /// means filtering on both values.
        /// </summary>
        public Table<AttachFile> AttachFile { get { return GetTable<AttachFile>(); } }
        /// <summary>
        /// Project_Welder is keyed by the ProjectId and WED_ID pair, and that pair, not either id
        /// alone, is the identity LINQ to SQL tracks, so within one context a welder appears once
        /// per project.
        /// </summary>
        public Table<Project_Welder> Project_Welder { get { return GetTable<Project_Welder>(); } }
        /// <summary>
        /// UsingPlanItem has a property for each Weld_UsingPlan column plus nine display fields
        /// that have no column in this table.
        /// </summary>
        public Table<Weld_UsingPlan> Weld_UsingPlan { get { return GetTable<Weld_UsingPlan>(); } }
        public Table<HJGL_BS_NDTType> HJGL_BS_NDTType { get { return GetTable<HJGL_BS_NDTType>(); } }
        /// <summary>
        /// Joint rows share the DReportID column name with the key of HJGL_BO_WeldReportMain.
        /// </summary>
        public Table<HJGL_BO_WeldReportMain> HJGL_BO_WeldReportMain { get { return GetTable<HJGL_BO_WeldReportMain>(); } }
        public Table<HJGL_PW_IsoInfo> HJGL_PW_IsoInfo { get { return GetTable<HJGL_PW_IsoInfo>(); } }
        /// <summary>
        /// A HJGL_PW_JointInfo row carries ProjectId and ISO_ID itself, so a project's joints can
        /// be listed by filtering joints alone, without a join through HJGL_PW_IsoInfo.
        /// </summary>
        public Table<HJGL_PW_JointInfo> HJGL_PW_JointInfo { get { return GetTable<HJGL_PW_JointInfo>(); } }
        public Table<Sys_System> Sys_System { get { return GetTable<Sys_System>(); } }
        public Table<Sys_Menu> Sys_Menu { get { return GetTable<Sys_Menu>(); } }
        public Table<ButtonToMenu> ButtonToMenu { get { return GetTable<ButtonToMenu>(); } }
        /// <summary>
        /// Permissions sit at a system level (Sys_RolePower and Sys_ButtonPower, by RoleId) and at
        /// a project level that adds ProjectId and is kept by role (Project_RolePower,
        /// Project_RoleButtonPower) and by user (Project_UserPower, Project_UserButtonPower); each
        /// button row holds both a MenuId and a ButtonToMenuId.
        /// </summary>
        public Table<Sys_ButtonPower> Sys_ButtonPower { get { return GetTable<Sys_ButtonPower>(); } }
        public Table<Sys_RolePower> Sys_RolePower { get { return GetTable<Sys_RolePower>(); } }
        public Table<Project_User> Project_User { get { return GetTable<Project_User>(); } }
        public Table<Project_RolePower> Project_RolePower { get { return GetTable<Project_RolePower>(); } }
        public Table<Project_RoleButtonPower> Project_RoleButtonPower { get { return GetTable<Project_RoleButtonPower>(); } }
        public Table<Project_UserPower> Project_UserPower { get { return GetTable<Project_UserPower>(); } }
        public Table<Project_UserButtonPower> Project_UserButtonPower { get { return GetTable<Project_UserButtonPower>(); } }
        /// <summary>
        /// Base_Project shares its ProjectId, ProjectCode and ProjectName names with BaseProject,
        /// BaseProjectOutput and BaseProjectItem.
        /// </summary>
        public Table<Base_Project> Base_Project { get { return GetTable<Base_Project>(); } }
        /// <summary>
        /// Common_ReportServer and Project_Sys_Set each map only a key and ProjectId, so no other
        /// column of those tables can be read or set through these classes.
        /// </summary>
        public Table<Common_ReportServer> Common_ReportServer { get { return GetTable<Common_ReportServer>(); } }
        public Table<Project_Sys_Set> Project_Sys_Set { get { return GetTable<Project_Sys_Set>(); } }
        public Table<Project_Unit> Project_Unit { get { return GetTable<Project_Unit>(); } }
        public Table<Base_Unit> Base_Unit { get { return GetTable<Base_Unit>(); } }
        public Table<Project_WorkArea> Project_WorkArea { get { return GetTable<Project_WorkArea>(); } }
        public Table<AudiFlow> AudiFlow { get { return GetTable<AudiFlow>(); } }
        /// <summary>
        /// Detection trusts are split into a HJGL_CH_Trust header and HJGL_CH_TrustItem lines that
        /// share CH_TrustID; with no relation mapped, DeleteOnSubmit on a header makes LINQ to SQL
        /// submit only the header delete.
        /// </summary>
        public Table<HJGL_CH_Trust> HJGL_CH_Trust { get { return GetTable<HJGL_CH_Trust>(); } }
        public Table<HJGL_CH_TrustItem> HJGL_CH_TrustItem { get { return GetTable<HJGL_CH_TrustItem>(); } }
        /// <summary>
        /// HJGL_Match_PipeMaterial holds needed and used counts per material and ISO_ID, and the
        /// HJGL_View_MatchPipeMaterial view gives the same counts with ISO_IsoNo in place of ISO_ID
        /// and an extra NowNeedCount column.
        /// </summary>
        public Table<HJGL_Match_Material> HJGL_Match_Material { get { return GetTable<HJGL_Match_Material>(); } }
        public Table<HJGL_Match_PipeMaterial> HJGL_Match_PipeMaterial { get { return GetTable<HJGL_Match_PipeMaterial>(); } }
        public Table<HJGL_View_MatchPipeMaterial> HJGL_View_MatchPipeMaterial { get { return GetTable<HJGL_View_MatchPipeMaterial>(); } }
        /// <summary>
        /// HJGL_Match_Storage keeps InCount and OutCount per project and material, while
        /// HJGL_Match_InStorage and its item rows record individual receipts in separate tables.
        /// </summary>
        public Table<HJGL_Match_Storage> HJGL_Match_Storage { get { return GetTable<HJGL_Match_Storage>(); } }
        public Table<HJGL_Match_InStorage> HJGL_Match_InStorage { get { return GetTable<HJGL_Match_InStorage>(); } }
        public Table<HJGL_Match_InStorageItem> HJGL_Match_InStorageItem { get { return GetTable<HJGL_Match_InStorageItem>(); } }
        /// <summary>
        /// A Weld_UsingMat row carries both StockInId and UsingPlanId, the key names of
        /// Weld_StockIn and Weld_UsingPlan.
        /// </summary>
        public Table<Weld_StockIn> Weld_StockIn { get { return GetTable<Weld_StockIn>(); } }
        public Table<Weld_UsingMat> Weld_UsingMat { get { return GetTable<Weld_UsingMat>(); } }
        public Table<WeldRecordIn> WeldRecordIn { get { return GetTable<WeldRecordIn>(); } }
        public Table<Sp_WelderOKRate> Sp_WelderOKRate { get { return GetTable<Sp_WelderOKRate>(); } }
        public Table<Sp_WelderOKRateStatistics> Sp_WelderOKRateStatistics { get { return GetTable<Sp_WelderOKRateStatistics>(); } }
        /// <summary>
        /// HJGL_BO_PreWeldReportMain is keyed by JOT_ID alone, so it holds at most one row per
        /// joint id.
        /// </summary>
        public Table<HJGL_BO_PreWeldReportMain> HJGL_BO_PreWeldReportMain { get { return GetTable<HJGL_BO_PreWeldReportMain>(); } }
        public Table<HJGL_BS_JointType> HJGL_BS_JointType { get { return GetTable<HJGL_BS_JointType>(); } }
        public Table<HJGL_BS_WeldMethod> HJGL_BS_WeldMethod { get { return GetTable<HJGL_BS_WeldMethod>(); } }
        public Table<Project_Installation> Project_Installation { get { return GetTable<Project_Installation>(); } }
        /// <summary>
        /// HJGL_BO_BatchDetail pairs a BatchId with a JOT_ID, and HJGL_CH_TrustItem refers to one
        /// such detail row by BatchDetailId.
        /// </summary>
        public Table<HJGL_BO_Batch> HJGL_BO_Batch { get { return GetTable<HJGL_BO_Batch>(); } }
        public Table<HJGL_TP_TestPackage> HJGL_TP_TestPackage { get { return GetTable<HJGL_TP_TestPackage>(); } }
        /// <summary>
        /// HotProessTrustId appears on the trust, its items, its results, HJGL_HotProess records
        /// and their items, and also on hardness report items, so all of them can be filtered by a
        /// single trust id.
        /// </summary>
        public Table<HJGL_CH_HotProessTrust> HJGL_CH_HotProessTrust { get { return GetTable<HJGL_CH_HotProessTrust>(); } }
        public Table<HJGL_CH_HotProessTrustItem> HJGL_CH_HotProessTrustItem { get { return GetTable<HJGL_CH_HotProessTrustItem>(); } }
        /// <summary>
        /// The HJGL_View_, PV_ and View_ classes are mapped with Table just like the real tables;
        /// LINQ to SQL makes no distinction between them, and the key each declares is what it uses
        /// to decide that two rows are the same object.
        /// </summary>
        public Table<HJGL_View_CH_HotProessTrustItem> HJGL_View_CH_HotProessTrustItem { get { return GetTable<HJGL_View_CH_HotProessTrustItem>(); } }
        public Table<PV_CH_HotProessTrustItem> PV_CH_HotProessTrustItem { get { return GetTable<PV_CH_HotProessTrustItem>(); } }
        public Table<HJGL_View_JointInfo> HJGL_View_JointInfo { get { return GetTable<HJGL_View_JointInfo>(); } }
        public Table<HJGL_View_JointInfoAndIsoInfo> HJGL_View_JointInfoAndIsoInfo { get { return GetTable<HJGL_View_JointInfoAndIsoInfo>(); } }
        public Table<HJGL_CH_HotProessResult> HJGL_CH_HotProessResult { get { return GetTable<HJGL_CH_HotProessResult>(); } }
        public Table<HJGL_HotProess> HJGL_HotProess { get { return GetTable<HJGL_HotProess>(); } }
        public Table<HJGL_HotProessItem> HJGL_HotProessItem { get { return GetTable<HJGL_HotProessItem>(); } }
        public Table<View_HotProessItem> View_HotProessItem { get { return GetTable<View_HotProessItem>(); } }
        /// <summary>
        /// Hardness reports, their items and their results share HardTestReportId, and a
        /// HJGL_CH_HotProessTrustItem names its hardness result through HardTestResultId.
        /// </summary>
        public Table<HJGL_CH_HardTestReport> HJGL_CH_HardTestReport { get { return GetTable<HJGL_CH_HardTestReport>(); } }
        public Table<HJGL_CH_HardTestReportItem> HJGL_CH_HardTestReportItem { get { return GetTable<HJGL_CH_HardTestReportItem>(); } }
        public Table<HJGL_View_CH_HardTestReportItem> HJGL_View_CH_HardTestReportItem { get { return GetTable<HJGL_View_CH_HardTestReportItem>(); } }
        public Table<HJGL_CH_HardTestResult> HJGL_CH_HardTestResult { get { return GetTable<HJGL_CH_HardTestResult>(); } }
        public Table<Base_TeamGroup> Base_TeamGroup { get { return GetTable<Base_TeamGroup>(); } }
        public Table<HJGL_BS_WelderQualifiedProject> HJGL_BS_WelderQualifiedProject { get { return GetTable<HJGL_BS_WelderQualifiedProject>(); } }
        /// <summary>
        /// Weld_WeldType maps only WeldUnit beside its key, and Weld_WeldInfo points to it by
        /// WeldTypeId.
        /// </summary>
        public Table<Weld_WeldType> Weld_WeldType { get { return GetTable<Weld_WeldType>(); } }
        public Table<Weld_WeldInfo> Weld_WeldInfo { get { return GetTable<Weld_WeldInfo>(); } }
        public Table<View_UsePosition> View_UsePosition { get { return GetTable<View_UsePosition>(); } }
        public Table<HJGL_BS_Control> HJGL_BS_Control { get { return GetTable<HJGL_BS_Control>(); } }
        public Table<HJGL_BS_SlopeType> HJGL_BS_SlopeType { get { return GetTable<HJGL_BS_SlopeType>(); } }
        public Table<HJGL_BO_BatchDetail> HJGL_BO_BatchDetail { get { return GetTable<HJGL_BO_BatchDetail>(); } }
    }

    [Table(Name = "Sys_User")]
    public partial class Sys_User
    {
        /// <summary>
        /// No key in this file is marked IsDbGenerated, so the caller must set the string key
        /// before InsertOnSubmit. No column sets UpdateCheck either, so each update's WHERE clause
        /// compares every mapped column with the value that was read, and a row changed by someone
        /// else in the meantime raises ChangeConflictException at SubmitChanges. Members without a
        /// Name use the property name as the column name.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string UserId { get; set; }
        [Column] public string Account { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string UserCode { get; set; }
        [Column] public string Password { get; set; }
        [Column] public bool? IsPost { get; set; }
        /// <summary>
        /// A user has a single RoleId here, while Project_User gives a separate RoleId on each of
        /// its rows.
        /// </summary>
        [Column] public string RoleId { get; set; }
    }

    [Table(Name = "HJGL_BS_Welder")]
    public partial class HJGL_BS_Welder
    {
        /// <summary>
        /// The property order differs from WelderItem, but all 38 of WelderItem's properties match
        /// columns of this class by name and type.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string WED_ID { get; set; }
        [Column] public string WED_Code { get; set; }
        [Column] public string WED_Name { get; set; }
        [Column] public string IdentityCard { get; set; }
        [Column] public DateTime? LimitDate { get; set; }
        [Column] public string WED_Unit { get; set; }
        [Column] public string EDU_ID { get; set; }
        [Column] public string WED_Sex { get; set; }
        [Column] public DateTime? RecordDate { get; set; }
        [Column] public DateTime? WED_Birthday { get; set; }
        [Column] public string WED_WorkCode { get; set; }
        [Column] public string WED_Class { get; set; }
        [Column] public bool? WED_IfOnGuard { get; set; }
        [Column] public string WED_Remark { get; set; }
        [Column] public decimal? ThicknessMin { get; set; }
        [Column] public decimal? ThicknessMax { get; set; }
        [Column] public decimal? SizesMax { get; set; }
        [Column] public decimal? SizesMin { get; set; }
        /// <summary>
        /// A welder has its own ProjectId column and is also linked to projects through
        /// Project_Welder rows; the two are independent, and nothing in this mapping keeps them in
        /// step.
        /// </summary>
        [Column] public string ProjectId { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public bool? IsFaceTrain { get; set; }
        [Column] public string MyFinger { get; set; }
        [Column] public string SignatureUrl { get; set; }
        /// <summary>
        /// MaxHanTiao and MaxWeldingWire are the only columns here that WelderItem lacks, so a row
        /// built solely from a WelderItem has both as null.
        /// </summary>
        [Column] public decimal? MaxHanTiao { get; set; }
        [Column] public decimal? MaxWeldingWire { get; set; }
        [Column] public bool? IsOAM { get; set; }
        [Column] public string SE_EquipmentID { get; set; }
        [Column] public string NP_NondestructivePersonID { get; set; }
        [Column] public string WED_UserType { get; set; }
        [Column] public decimal? WED_TotalDin { get; set; }
        [Column] public int? WED_TotalJoint { get; set; }
        [Column] public decimal? WED_ExtendDin { get; set; }
        [Column] public int? WED_ExtendJoint { get; set; }
        [Column] public int? WED_RepairJoint { get; set; }
        [Column] public int? WED_TotalFilm { get; set; }
        [Column] public int? WED_PassFilm { get; set; }
        [Column] public int? WED_ExtendTotalFilm { get; set; }
        [Column] public int? WED_ExtendPassFilm { get; set; }
        [Column] public string Education { get; set; }
        [Column] public string WED_States { get; set; }
    }

    [Table(Name = "HJGL_BS_WeldMaterial")]
    public partial class HJGL_BS_WeldMaterial
    {
        /// <summary>
        /// HJGL_BS_MaterialCompare refers to these rows twice per compare row, as WMT_ID1 and
        /// WMT_ID2.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string WMT_ID { get; set; }
        [Column] public string WMT_MatCode { get; set; }
        [Column] public string WMT_MatName { get; set; }
        [Column] public string WMT_MatType { get; set; }
        [Column] public string WMT_Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_Equipment")]
    public partial class HJGL_BS_Equipment
    {
        /// <summary>
        /// FocalSize, FilmModel, IntensifyingWay and LineEnergy are strings, so any numeric use of
        /// them needs parsing and a plan for text that does not parse.
        /// </summary>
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
        /// <summary>
        /// MaterialGroup here is a text column that shares its name with the MaterialGroup text
        /// column of HJGL_BS_MaterialGroup, not with that table's MaterialGroupId key, so a join on
        /// it compares text.
        /// </summary>
        [Column] public string STE_SteelType { get; set; }
        [Column] public string STE_Remark { get; set; }
        [Column] public string MaterialType { get; set; }
        [Column] public string MaterialGroup { get; set; }
        [Column] public string HardQuaStandard { get; set; }
        /// <summary>
        /// IsUse is nullable, and in a query IsUse == true becomes a comparison with true that NULL
        /// never satisfies, so unset rows drop out together with those set to false.
        /// </summary>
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
        /// <summary>
        /// SER_Abbreviate is kept apart from SER_Name; HJGL_PW_IsoInfo and HJGL_BO_Batch both carry
        /// an SER_ID column.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string SER_ID { get; set; }
        [Column] public string SER_Code { get; set; }
        [Column] public string SER_Name { get; set; }
        [Column] public string SER_Abbreviate { get; set; }
        [Column] public string SER_Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_WeldControl")]
    public partial class HJGL_BS_WeldControl
    {
        /// <summary>
        /// The rates and levels are strings in three pairs, each beside its own joint type id
        /// (JotyId, JotyId_C, JotyId_D), so arithmetic on a rate needs parsing first, and a null or
        /// unparsable value has to be handled before that.
        /// </summary>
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

    [Table(Name = "Common_LawRegulation")]
    public partial class Common_LawRegulation
    {
        /// <summary>
        /// Four separate nullable dates (approve, affective, revision, implementation) mean a date
        /// filter must choose one and decide what a null means; a lifted DateTime? comparison with
        /// null is false in C#.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string LawRegulationId { get; set; }
        [Column] public int? LawRegulationCode { get; set; }
        [Column] public string LawRegulationName { get; set; }
        [Column] public DateTime? ApproveDate { get; set; }
        [Column] public DateTime? AffectiveDate { get; set; }
        [Column] public DateTime? RevisionDate { get; set; }
        [Column] public DateTime? ImplementationDate { get; set; }
        [Column] public string AttentionItem { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public bool? IsModel { get; set; }
        [Column] public string LawRegulationGrade { get; set; }
        [Column] public string Type { get; set; }
    }

    [Table(Name = "Common_ConstructionStandardList")]
    public partial class Common_ConstructionStandardList
    {
        /// <summary>
        /// The IsSelected flags run from 1 to 23 and then jump to 90, 24 nullable columns in all,
        /// so referring to one by number works only for those 24.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string StandardId { get; set; }
        [Column] public int? StandardCode { get; set; }
        [Column] public string StandardGrade { get; set; }
        [Column] public string StandardNo { get; set; }
        [Column] public string StandardName { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public bool? IsSelected1 { get; set; }
        [Column] public bool? IsSelected2 { get; set; }
        [Column] public bool? IsSelected3 { get; set; }
        [Column] public bool? IsSelected4 { get; set; }
        [Column] public bool? IsSelected5 { get; set; }
        [Column] public bool? IsSelected6 { get; set; }
        [Column] public bool? IsSelected7 { get; set; }
        [Column] public bool? IsSelected8 { get; set; }
        [Column] public bool? IsSelected9 { get; set; }
        [Column] public bool? IsSelected10 { get; set; }
        [Column] public bool? IsSelected11 { get; set; }
        [Column] public bool? IsSelected12 { get; set; }
        [Column] public bool? IsSelected13 { get; set; }
        [Column] public bool? IsSelected14 { get; set; }
        [Column] public bool? IsSelected15 { get; set; }
        [Column] public bool? IsSelected16 { get; set; }
        [Column] public bool? IsSelected17 { get; set; }
        [Column] public bool? IsSelected18 { get; set; }
        [Column] public bool? IsSelected19 { get; set; }
        [Column] public bool? IsSelected20 { get; set; }
        [Column] public bool? IsSelected21 { get; set; }
        [Column] public bool? IsSelected22 { get; set; }
        [Column] public bool? IsSelected23 { get; set; }
        [Column] public bool? IsSelected90 { get; set; }
        [Column] public bool? IsModel { get; set; }
        [Column] public string Type { get; set; }
    }

    [Table(Name = "HJGL_FileControl_CompanyStandards")]
    public partial class HJGL_FileControl_CompanyStandards
    {
        /// <summary>
        /// The four HJGL_FileControl classes have the same shape (key, code, name, Summary,
        /// CompileDate, AttachUrl, CompileMan, Remarks) under different key, code and name names,
        /// so code shared by all four has to name each class's members separately.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string CompanyStandardsId { get; set; }
        [Column] public string CompanyStandardsCode { get; set; }
        [Column] public string CompanyStandardsName { get; set; }
        [Column] public string Summary { get; set; }
        [Column] public DateTime? CompileDate { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public string CompileMan { get; set; }
        [Column] public string Remarks { get; set; }
    }

    [Table(Name = "HJGL_FileControl_DomesticLawsRegulations")]
    public partial class HJGL_FileControl_DomesticLawsRegulations
    {
        [Column(IsPrimaryKey = true)] public string DomesticLawsRegulationsId { get; set; }
        [Column] public string DomesticLawsRegulationsCode { get; set; }
        [Column] public string DomesticLawsRegulationsName { get; set; }
        [Column] public string Summary { get; set; }
        [Column] public DateTime? CompileDate { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public string CompileMan { get; set; }
        [Column] public string Remarks { get; set; }
    }

    [Table(Name = "HJGL_FileControl_DomesticStandards")]
    public partial class HJGL_FileControl_DomesticStandards
    {
        [Column(IsPrimaryKey = true)] public string DomesticStandardsId { get; set; }
        [Column] public string DomesticStandardsCode { get; set; }
        [Column] public string DomesticStandardsName { get; set; }
        [Column] public string Summary { get; set; }
        [Column] public DateTime? CompileDate { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public string CompileMan { get; set; }
        [Column] public string Remarks { get; set; }
    }

    [Table(Name = "HJGL_FileControl_ForeignStandards")]
    public partial class HJGL_FileControl_ForeignStandards
    {
        [Column(IsPrimaryKey = true)] public string ForeignStandardsId { get; set; }
        [Column] public string ForeignStandardsCode { get; set; }
        [Column] public string ForeignStandardsName { get; set; }
        [Column] public string Summary { get; set; }
        [Column] public DateTime? CompileDate { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public string CompileMan { get; set; }
        [Column] public string Remarks { get; set; }
    }

    [Table(Name = "HJGL_BS_Standard")]
    public partial class HJGL_BS_Standard
    {
        [Column(IsPrimaryKey = true)] public string StandardId { get; set; }
        [Column] public string StandardCode { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_TestStandard")]
    public partial class HJGL_BS_TestStandard
    {
        /// <summary>
        /// Base_Project has a TestStandardId column with the same name as this table's key.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string TestStandardId { get; set; }
        [Column] public string TestStandardCode { get; set; }
        [Column] public string TestStandardName { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_WeldingProcedure_WeldingProcedure")]
    public partial class HJGL_WeldingProcedure_WeldingProcedure
    {
        [Column(IsPrimaryKey = true)] public string WeldingProcedureId { get; set; }
        [Column] public string WeldingProcedureCode { get; set; }
        [Column] public DateTime? CompileDate { get; set; }
        [Column] public string STE_ID1 { get; set; }
        [Column] public string STE_ID2 { get; set; }
        [Column] public string Specifications { get; set; }
        [Column] public string WeldingModel { get; set; }
        [Column] public string WeldingGrade { get; set; }
        [Column] public string WeldingSpecifications { get; set; }
        [Column] public string WeldingPosition { get; set; }
        [Column] public string WeldingMethodId { get; set; }
        /// <summary>
        /// Impact ranges are nullable min and max pairs; a check such as Dia &gt;= MinImpactDia is
        /// false in C# when MinImpactDia is null and unknown in SQL, so a procedure with a missing
        /// bound fails a range filter instead of being treated as open-ended.
        /// </summary>
        [Column] public decimal? MinImpactDia { get; set; }
        [Column] public decimal? MaxImpactDia { get; set; }
        [Column] public decimal? MinImpactThickness { get; set; }
        [Column] public decimal? MaxImpactThickness { get; set; }
        [Column] public decimal? NoMinImpactThickness { get; set; }
        [Column] public decimal? NoMaxImpactThickness { get; set; }
        [Column] public bool? IsHotTreatment { get; set; }
        [Column] public string StandardId { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string JointType { get; set; }
        [Column] public string Motorization { get; set; }
        [Column] public string ProtectiveGas { get; set; }
        [Column] public string Stretching { get; set; }
        [Column] public string Bend { get; set; }
        [Column] public string ToAttack { get; set; }
        [Column] public string Others { get; set; }
    }

    [Table(Name = "AttachFile")]
    public partial class AttachFile
    {
        [Column(IsPrimaryKey = true)] public string AttachFileId { get; set; }
        [Column] public string ToKeyId { get; set; }
        [Column] public string AttachUrl { get; set; }
        [Column] public string MenuId { get; set; }
    }

    [Table(Name = "Project_Welder")]
    public partial class Project_Welder
    {
        [Column(IsPrimaryKey = true)] public string ProjectId { get; set; }
        [Column(IsPrimaryKey = true)] public string WED_ID { get; set; }
        /// <summary>
        /// IsSelected and IsApprove are separate nullable flags, so a welder-project row can exist
        /// with either of them unset.
        /// </summary>
        [Column] public bool? IsSelected { get; set; }
        [Column] public bool? IsApprove { get; set; }
    }

    [Table(Name = "Weld_UsingPlan")]
    public partial class Weld_UsingPlan
    {
        /// <summary>
        /// IsCancel, IsSubmit, IsFinish and IsNeedConfirm are independent nullable flags, so the
        /// mapping allows any combination of them; CancelDate and CancelResult are separate columns
        /// that are set alongside IsCancel only if the writing code does so.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string UsingPlanId { get; set; }
        [Column] public string UsingManOne { get; set; }
        [Column] public string UsingManTwo { get; set; }
        [Column] public string WeldId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UsePosition { get; set; }
        [Column] public string TeamGroupId { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string STE_Name { get; set; }
        /// <summary>
        /// Amount is nullable: Enumerable.Sum over decimal? skips nulls, so amounts 2, null and 3
        /// sum to 5 in memory, while a Sum translated to SQL over no rows returns null rather than
        /// 0.
        /// </summary>
        [Column] public decimal? Amount { get; set; }
        [Column] public string UsingUnit { get; set; }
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

    [Table(Name = "HJGL_BS_NDTType")]
    public partial class HJGL_BS_NDTType
    {
        [Column(IsPrimaryKey = true)] public string NDT_ID { get; set; }
        [Column] public string NDT_Code { get; set; }
        [Column] public string NDT_Name { get; set; }
        [Column] public string SysType { get; set; }
    }

    [Table(Name = "HJGL_BO_WeldReportMain")]
    public partial class HJGL_BO_WeldReportMain
    {
        [Column(IsPrimaryKey = true)] public string DReportID { get; set; }
        /// <summary>
        /// JOT_WeldDate is the only non-nullable DateTime in this file, so LINQ to SQL throws while
        /// materialising a row whose column is NULL, and a new row left unset is written with
        /// default(DateTime).
        /// </summary>
        [Column] public DateTime JOT_WeldDate { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string InstallationId { get; set; }
        [Column] public string BSU_ID { get; set; }
        /// <summary>
        /// JOT_DailyReportNo is a string, so report numbers sort as text.
        /// </summary>
        [Column] public string JOT_DailyReportNo { get; set; }
        [Column] public string CHT_Tabler { get; set; }
        [Column] public DateTime? CHT_TableDate { get; set; }
        [Column] public string JOT_Remark { get; set; }
    }

    [Table(Name = "HJGL_PW_IsoInfo")]
    public partial class HJGL_PW_IsoInfo
    {
        /// <summary>
        /// Dia, total Din and the design, test and operating pressures and temperatures are
        /// nullable decimals, while IsHot, IsHotType, LeakageTest and TestCategoryNum are strings,
        /// so IsHot is compared as text and cannot be tested as a bool.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ISO_ID { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string BSU_ID { get; set; }
        [Column] public string SER_ID { get; set; }
        [Column] public string BAW_ID { get; set; }
        [Column] public string ISO_IsoNo { get; set; }
        [Column] public decimal? ISO_TotalDin { get; set; }
        [Column] public string ISO_Paint { get; set; }
        [Column] public string ISO_Insulator { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string ISO_Executive { get; set; }
        [Column] public decimal? ISO_Dia { get; set; }
        [Column] public string ISO_Sch { get; set; }
        [Column] public string ISO_Modifier { get; set; }
        [Column] public DateTime? ISO_ModifyDate { get; set; }
        [Column] public string ISO_Creator { get; set; }
        [Column] public DateTime? ISO_CreateDate { get; set; }
        [Column] public decimal? ISO_DesignPress { get; set; }
        [Column] public decimal? ISO_DesignTemperature { get; set; }
        [Column] public decimal? ISO_TestPress { get; set; }
        [Column] public decimal? ISO_TestTemperature { get; set; }
        [Column] public string ISC_ID { get; set; }
        [Column] public string ISO_Remark { get; set; }
        [Column] public string MaterialStandardId { get; set; }
        [Column] public string PressureTestPackageNo { get; set; }
        [Column] public decimal? OperatingPressure { get; set; }
        [Column] public decimal? OperatingTemperature { get; set; }
        [Column] public string PipeLineClass { get; set; }
        [Column] public decimal? PipeLineLength { get; set; }
        [Column] public string LeakageTest { get; set; }
        [Column] public string TestCategoryNum { get; set; }
        [Column] public string IsHot { get; set; }
        [Column] public string IsHotType { get; set; }
        /// <summary>
        /// The B, C and D rates and levels are six string columns, one rate and one level per
        /// letter, so they are parsed before any arithmetic.
        /// </summary>
        [Column] public string Joty_B_Rate { get; set; }
        [Column] public string Joty_C_Rate { get; set; }
        [Column] public string Joty_D_Rate { get; set; }
        [Column] public string Joty_B_Level { get; set; }
        [Column] public string Joty_C_Level { get; set; }
        [Column] public string Joty_D_Level { get; set; }
        [Column] public string Specification { get; set; }
    }

    [Table(Name = "HJGL_PW_JointInfo")]
    public partial class HJGL_PW_JointInfo
    {
        /// <summary>
        /// The widest mapping here: besides its key, a joint carries ProjectId, ISO_ID and
        /// InstallationId directly, so it can be filtered by project or installation without a join
        /// to its isometric.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string JOT_ID { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string JOT_JointNo { get; set; }
        [Column] public string DReportID { get; set; }
        [Column] public string ISO_ID { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string STE_ID2 { get; set; }
        [Column] public string JOT_CellWelder { get; set; }
        [Column] public string JOT_FloorWelder { get; set; }
        [Column] public string WLO_Code { get; set; }
        /// <summary>
        /// JOT_DoneDin, JOT_Dia and JOT_Size are nullable decimals; adding DoneDin values with +
        /// gives null as soon as one joint has none (2.5 + null = null), while Sum skips the null
        /// and returns 2.5.
        /// </summary>
        [Column] public decimal? JOT_DoneDin { get; set; }
        [Column] public bool? IS_Compute { get; set; }
        [Column] public string JOT_Component1 { get; set; }
        [Column] public string JOT_Component2 { get; set; }
        [Column] public string JOT_WeldMat { get; set; }
        /// <summary>
        /// JOT_JointStatus, JOT_JointFlag, JOT_TrustFlag, JOT_CheckFlag and JOT_RepairFlag are
        /// strings, so each state is a text code compared by exact value.
        /// </summary>
        [Column] public string JOT_JointStatus { get; set; }
        [Column] public decimal? JOT_Dia { get; set; }
        [Column] public decimal? JOT_Size { get; set; }
        [Column] public string JOT_Sch { get; set; }
        [Column] public string JOT_FactSch { get; set; }
        [Column] public string JOT_JointFlag { get; set; }
        [Column] public string JOT_TrustFlag { get; set; }
        [Column] public string JOT_JointDesc { get; set; }
        [Column] public string JOT_WeldSilk { get; set; }
        [Column] public string JOTY_ID { get; set; }
        [Column] public string JOT_CheckFlag { get; set; }
        [Column] public string JOT_RepairFlag { get; set; }
        [Column] public string WME_ID { get; set; }
        [Column] public string JST_ID { get; set; }
        /// <summary>
        /// IS_Proess is a string, not a bool; ProessTypes is a string that also appears as a column
        /// on HJGL_CH_HotProessTrustItem, HJGL_CH_HotProessResult and HJGL_HotProessItem.
        /// </summary>
        [Column] public string IS_Proess { get; set; }
        [Column] public string ProessTypes { get; set; }
        [Column] public decimal? JOT_PrepareTemp { get; set; }
        [Column] public decimal? JOT_CellTemp { get; set; }
        [Column] public decimal? JOT_LastTemp { get; set; }
        [Column] public string JOT_JointAttribute { get; set; }
        [Column] public string JOT_Remark { get; set; }
        [Column] public string JOT_Location { get; set; }
        [Column] public string InstallationId { get; set; }
        [Column] public string NDTR_ID { get; set; }
        [Column] public bool? IsSpecial { get; set; }
        [Column] public string JOT_QualifiedLevel { get; set; }
        [Column] public decimal? WeldL { get; set; }
        [Column] public string JOT_Electricity { get; set; }
        [Column] public string JOT_Voltage { get; set; }
        [Column] public string PressureTestPackageNo { get; set; }
        [Column] public string HotProessRemark { get; set; }
        [Column] public string PointType { get; set; }
        /// <summary>
        /// Each of the five methods RT, PT, MT, UT and PAUT has a TrustCode, a nullable TrustDate
        /// and a States string, fifteen columns in all.
        /// </summary>
        [Column] public string RT_TrustCode { get; set; }
        [Column] public DateTime? RT_TrustDate { get; set; }
        [Column] public string RT_States { get; set; }
        [Column] public string PT_TrustCode { get; set; }
        [Column] public DateTime? PT_TrustDate { get; set; }
        [Column] public string PT_States { get; set; }
        [Column] public string MT_TrustCode { get; set; }
        [Column] public DateTime? MT_TrustDate { get; set; }
        [Column] public string MT_States { get; set; }
        [Column] public string UT_TrustCode { get; set; }
        [Column] public DateTime? UT_TrustDate { get; set; }
        [Column] public string UT_States { get; set; }
        [Column] public string PAUT_TrustCode { get; set; }
        [Column] public DateTime? PAUT_TrustDate { get; set; }
        [Column] public string PAUT_States { get; set; }
        /// <summary>
        /// RT repair rounds 1 to 3 each have a film count and a film string, while the other four
        /// methods record each round only as a nullable bool; RT_FilmNum and R_Material are
        /// nullable ints.
        /// </summary>
        [Column] public int? RT_FilmNum { get; set; }
        [Column] public int? R_Material { get; set; }
        [Column] public DateTime? RTFeedbackDate { get; set; }
        [Column] public int? RT1_RepairFilmNum { get; set; }
        [Column] public string RT1_RepairFilm { get; set; }
        [Column] public int? RT2_RepairFilmNum { get; set; }
        [Column] public string RT2_RepairFilm { get; set; }
        [Column] public int? RT3_RepairFilmNum { get; set; }
        [Column] public string RT3_RepairFilm { get; set; }
        [Column] public bool? PTIsRepair1 { get; set; }
        [Column] public bool? PTIsRepair2 { get; set; }
        [Column] public bool? PTIsRepair3 { get; set; }
        [Column] public bool? MTIsRepair1 { get; set; }
        [Column] public bool? MTIsRepair2 { get; set; }
        [Column] public bool? MTIsRepair3 { get; set; }
        [Column] public bool? UTIsRepair1 { get; set; }
        [Column] public bool? UTIsRepair2 { get; set; }
        [Column] public bool? UTIsRepair3 { get; set; }
        [Column] public bool? PAUTIsRepair1 { get; set; }
        [Column] public bool? PAUTIsRepair2 { get; set; }
        [Column] public bool? PAUTIsRepair3 { get; set; }
        /// <summary>
        /// Heat treatment and hardness each keep a trust date, a nullable OK flag and a result date
        /// on the joint itself, so a HotProessResultOK of null means no verdict is stored here,
        /// which is different from false.
        /// </summary>
        [Column] public DateTime? HotProessTrustDate { get; set; }
        [Column] public bool? HotProessResultOK { get; set; }
        [Column] public DateTime? HotResultDate { get; set; }
        [Column] public DateTime? HardTrustDate { get; set; }
        [Column] public bool? HardTestResultOK { get; set; }
        [Column] public DateTime? HardResultDate { get; set; }
    }

    [Table(Name = "Sys_System")]
    public partial class Sys_System
    {
        [Column(IsPrimaryKey = true)] public string SystemId { get; set; }
        [Column] public string SystemName { get; set; }
        [Column] public bool? IsMoreProject { get; set; }
        [Column] public bool? IsEnable { get; set; }
        [Column] public int? SorIndex { get; set; }
    }

    [Table(Name = "Sys_Menu")]
    public partial class Sys_Menu
    {
        /// <summary>
        /// Only MenuModule and SortIndex are mapped beside MenuId, and MenuId is also the column
        /// name on ButtonToMenu, AttachFile and all six power tables.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string MenuId { get; set; }
        [Column] public string MenuModule { get; set; }
        [Column] public int? SortIndex { get; set; }
    }

    [Table(Name = "ButtonToMenu")]
    public partial class ButtonToMenu
    {
        /// <summary>
        /// Each row pairs a button name with one MenuId; button power rows refer to it by
        /// ButtonToMenuId and also store the MenuId again.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ButtonToMenuId { get; set; }
        [Column] public string MenuId { get; set; }
        [Column] public string ButtonName { get; set; }
    }

    [Table(Name = "Sys_ButtonPower")]
    public partial class Sys_ButtonPower
    {
        /// <summary>
        /// The key here is spelled ButtonPowerID, while the project-level tables use ButtonPowerId;
        /// C# member names are case-sensitive, so queries must use each class's own spelling.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ButtonPowerID { get; set; }
        [Column] public string RoleId { get; set; }
        [Column] public string MenuId { get; set; }
        [Column] public string ButtonToMenuId { get; set; }
    }

    [Table(Name = "Sys_RolePower")]
    public partial class Sys_RolePower
    {
        [Column(IsPrimaryKey = true)] public string RolePowerId { get; set; }
        [Column] public string RoleId { get; set; }
        [Column] public string MenuId { get; set; }
    }

    [Table(Name = "Project_User")]
    public partial class Project_User
    {
        /// <summary>
        /// The key is a separate ProjectUserId, so the mapping does not prevent two rows with the
        /// same ProjectId and UserId; a lookup by that pair with Single throws if such duplicates
        /// exist, while FirstOrDefault returns one of them.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ProjectUserId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UserId { get; set; }
        [Column] public string RoleId { get; set; }
    }

    [Table(Name = "Project_RolePower")]
    public partial class Project_RolePower
    {
        [Column(IsPrimaryKey = true)] public string RolePowerId { get; set; }
        [Column] public string RoleId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MenuId { get; set; }
    }

    [Table(Name = "Project_RoleButtonPower")]
    public partial class Project_RoleButtonPower
    {
        [Column(IsPrimaryKey = true)] public string ButtonPowerId { get; set; }
        [Column] public string RoleId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MenuId { get; set; }
        [Column] public string ButtonToMenuId { get; set; }
    }

    [Table(Name = "Project_UserPower")]
    public partial class Project_UserPower
    {
        [Column(IsPrimaryKey = true)] public string UserPowerId { get; set; }
        [Column] public string UserId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MenuId { get; set; }
    }

    [Table(Name = "Project_UserButtonPower")]
    public partial class Project_UserButtonPower
    {
        [Column(IsPrimaryKey = true)] public string ButtonPowerId { get; set; }
        [Column] public string UserId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MenuId { get; set; }
        [Column] public string ButtonToMenuId { get; set; }
    }

    [Table(Name = "Base_Project")]
    public partial class Base_Project
    {
        /// <summary>
        /// ProjectSoft also appears as a column on HJGL_BS_JointType, and CheckUnitId, WatchUnit
        /// and SubUnit are plain strings with no mapped relation to Base_Unit.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ProjectId { get; set; }
        [Column] public string ProjectCode { get; set; }
        [Column] public string ProjectName { get; set; }
        [Column] public string ShortName { get; set; }
        [Column] public DateTime? StartDate { get; set; }
        [Column] public DateTime? EndDate { get; set; }
        [Column] public string ProjectPrincipal { get; set; }
        [Column] public string TechnicalPrincipal { get; set; }
        [Column] public string SecurePrincipal { get; set; }
        [Column] public string ProjectManager { get; set; }
        [Column] public string Remark { get; set; }
        /// <summary>
        /// IsClosed is nullable, so the filter IsClosed != true keeps open projects and those never
        /// set, while IsClosed == false drops the unset ones.
        /// </summary>
        [Column] public bool? IsClosed { get; set; }
        [Column] public string TestEngineeringCode { get; set; }
        [Column] public string CreateManId { get; set; }
        [Column] public string ProjectSoft { get; set; }
        [Column] public string CheckUnitId { get; set; }
        [Column] public string WatchUnit { get; set; }
        [Column] public string TestStandardId { get; set; }
        [Column] public string EquipmentName { get; set; }
        [Column] public string TagNum { get; set; }
        [Column] public string ProductNum { get; set; }
        [Column] public string BodyMaterial { get; set; }
        [Column] public string SubUnit { get; set; }
        [Column] public bool? PowerIsExtracted { get; set; }
    }

    [Table(Name = "Common_ReportServer")]
    public partial class Common_ReportServer
    {
        [Column(IsPrimaryKey = true)] public string ReportServerId { get; set; }
        [Column] public string ProjectId { get; set; }
    }

    [Table(Name = "Project_Sys_Set")]
    public partial class Project_Sys_Set
    {
        [Column(IsPrimaryKey = true)] public string SetId { get; set; }
        [Column] public string ProjectId { get; set; }
    }

    [Table(Name = "Project_Unit")]
    public partial class Project_Unit
    {
        /// <summary>
        /// UnitType is a free string on each project-unit link, and the separate ProjectUnitId key
        /// does not stop the same project and unit from appearing in more than one row, for example
        /// once per type.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ProjectUnitId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UnitId { get; set; }
        [Column] public string UnitType { get; set; }
    }

    [Table(Name = "Base_Unit")]
    public partial class Base_Unit
    {
        [Column(IsPrimaryKey = true)] public string UnitId { get; set; }
        [Column] public string UnitName { get; set; }
        [Column] public string UnitCode { get; set; }
        [Column] public string ProjectRange { get; set; }
        [Column] public string Corporate { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string Telephone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string Email { get; set; }
        [Column] public bool? IsSubUnit { get; set; }
        [Column] public bool? IsMain { get; set; }
    }

    [Table(Name = "Project_WorkArea")]
    public partial class Project_WorkArea
    {
        /// <summary>
        /// A work area holds two unit columns, UnitId and SupervisorUnitId, alongside
        /// InstallationId and ProjectId, none of them with a mapped relation.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string WorkAreaId { get; set; }
        [Column] public string WorkAreaCode { get; set; }
        [Column] public string UnitId { get; set; }
        [Column] public string InstallationId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string Def { get; set; }
        [Column] public string WorkAreaName { get; set; }
        [Column] public string SupervisorUnitId { get; set; }
    }

    [Table(Name = "AudiFlow")]
    public partial class AudiFlow
    {
        /// <summary>
        /// AudiFlowStep and NextAuditFlow are both nullable ints, unlike the string AudiFlowId key,
        /// and each row holds a RoleId and a nullable IsFlowEnd flag beside its FlowModule.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string AudiFlowId { get; set; }
        [Column] public int? AudiFlowStep { get; set; }
        [Column] public string AuditFlowName { get; set; }
        [Column] public string FlowModule { get; set; }
        [Column] public int? NextAuditFlow { get; set; }
        [Column] public string RoleId { get; set; }
        [Column] public bool? IsFlowEnd { get; set; }
    }

    [Table(Name = "HJGL_CH_Trust")]
    public partial class HJGL_CH_Trust
    {
        /// <summary>
        /// A test for a missing print date, written CH_PrintDate == null, is translated by LINQ to
        /// SQL to IS NULL rather than = NULL.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string CH_TrustID { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string CH_NDTMethod { get; set; }
        [Column] public DateTime? CH_PrintDate { get; set; }
    }

    [Table(Name = "HJGL_CH_TrustItem")]
    public partial class HJGL_CH_TrustItem
    {
        /// <summary>
        /// Record_PrintDate and Record_Printer on each item are separate from the header's
        /// CH_PrintDate, and ShootDate, FeedbackDate and ReportNoticeDate are nullable; UnableCheck
        /// is a nullable flag with its own reason string.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string CH_TrustItemID { get; set; }
        [Column] public string CH_TrustID { get; set; }
        [Column] public DateTime? Record_PrintDate { get; set; }
        [Column] public string BatchDetailId { get; set; }
        [Column] public string ShootMan { get; set; }
        [Column] public DateTime? ShootDate { get; set; }
        [Column] public string EquipmentId { get; set; }
        [Column] public string States { get; set; }
        [Column] public string FeedbackMan { get; set; }
        [Column] public DateTime? FeedbackDate { get; set; }
        [Column] public DateTime? ReportNoticeDate { get; set; }
        [Column] public string Record_Printer { get; set; }
        [Column] public bool? UnableCheck { get; set; }
        [Column] public string UnableCheckReason { get; set; }
    }

    [Table(Name = "HJGL_Match_Material")]
    public partial class HJGL_Match_Material
    {
        /// <summary>
        /// Materials belong to a project through ProjectId and hold SteelName as text rather than
        /// an STE_ID.
        /// </summary>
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
        /// <summary>
        /// NeedCount and UsedCount are nullable, so NeedCount - UsedCount is null when either is
        /// (10 - null = null); applying ?? 0 to each side gives 10 instead.
        /// </summary>
        [Column] public decimal? NeedCount { get; set; }
        [Column] public decimal? UsedCount { get; set; }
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
        /// <summary>
        /// NowNeedCount is a real view column, whereas MatchCount, declared in the other part of
        /// this partial class without Column, is never read from the database.
        /// </summary>
        [Column] public decimal? NowNeedCount { get; set; }
    }

    [Table(Name = "HJGL_Match_Storage")]
    public partial class HJGL_Match_Storage
    {
        [Column(IsPrimaryKey = true)] public string StorageId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string MaterialId { get; set; }
        /// <summary>
        /// InCount and OutCount are nullable, so InCount - OutCount is null if either is null (5 -
        /// null = null); a row created with only InCount set therefore has no computed balance
        /// until OutCount is filled in.
        /// </summary>
        [Column] public decimal? InCount { get; set; }
        [Column] public decimal? OutCount { get; set; }
    }

    [Table(Name = "HJGL_Match_InStorage")]
    public partial class HJGL_Match_InStorage
    {
        /// <summary>
        /// The header holds code, unit, InTime, CompileMan and a State string, and
        /// HJGL_Match_InStorageItem rows refer to it by InStorageId; because State is text, its
        /// values are compared as exact strings.
        /// </summary>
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
        /// <summary>
        /// Quantities come as Amount and Weight with matching Recycle pairs plus UsingAmount, all
        /// nullable decimals; the review columns (IsReview, ReviewMan, ReviewDate, ReviewResult)
        /// and the IsSure and SureMan pair are independent of each other.
        /// </summary>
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

    [Table(Name = "Weld_UsingMat")]
    public partial class Weld_UsingMat
    {
        /// <summary>
        /// Amount and TwoAmount are separate nullable decimals, and IsClose, IsOnTime,
        /// IsWelderConfirm and IsStoreManConfirm are independent flags; Warrantybook and Number
        /// share their names with Weld_StockIn columns.
        /// </summary>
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
        /// <summary>
        /// Unlike most tables here, this row has WelderId rather than a WED_ID column and
        /// ProjectCode rather than ProjectId, so matching a project means comparing ProjectCode
        /// text, which the mapping does not mark as unique.
        /// </summary>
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
        /// <summary>
        /// Years and Months are strings and sort as text, so "10" comes before "9". OKRate and
        /// OKJointRate are stored values, not computed by this class, so they stay as written even
        /// if the counts beside them change.
        /// </summary>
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
        /// <summary>
        /// Has the same film counts and OKRate as Sp_WelderOKRate but no UnitId, joint counts or
        /// OKJointRate, so a row here is not tied to a unit.
        /// </summary>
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

    [Table(Name = "HJGL_BO_PreWeldReportMain")]
    public partial class HJGL_BO_PreWeldReportMain
    {
        [Column(IsPrimaryKey = true)] public string JOT_ID { get; set; }
        [Column] public string ProjectId { get; set; }
    }

    [Table(Name = "HJGL_BS_JointType")]
    public partial class HJGL_BS_JointType
    {
        /// <summary>
        /// JOTY_Group is a string, and ProjectSoft is a column name that Base_Project also has.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string JOTY_ID { get; set; }
        [Column] public string JOTY_Group { get; set; }
        [Column] public string JOTY_Name { get; set; }
        [Column] public string ProjectSoft { get; set; }
    }

    [Table(Name = "HJGL_BS_WeldMethod")]
    public partial class HJGL_BS_WeldMethod
    {
        /// <summary>
        /// WME_ID is also the column name on joint and material compare rows, whereas
        /// HJGL_WeldingProcedure_WeldingProcedure calls its method column WeldingMethodId.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string WME_ID { get; set; }
        [Column] public string WME_Name { get; set; }
        [Column] public string WME_Code { get; set; }
    }

    [Table(Name = "Project_Installation")]
    public partial class Project_Installation
    {
        /// <summary>
        /// Installations belong to a project by ProjectId, and InstallationName is not a key, so a
        /// lookup by name, such as for JointInfoItem.InstallationName, is ambiguous if one project
        /// has two installations with the same name.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string InstallationId { get; set; }
        [Column] public string InstallationName { get; set; }
        [Column] public string ProjectId { get; set; }
    }

    [Table(Name = "HJGL_BO_Batch")]
    public partial class HJGL_BO_Batch
    {
        /// <summary>
        /// A batch records several ids (NDTR_ID, JOTY_ID, ISC_ID, STE_ID, WED_ID, ISO_ID, SER_ID)
        /// plus BatchCondition text; BatchIsClosed, IsPrint and IsPrintRTTestingResult are nullable
        /// flags with start, close and ask dates beside them.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string BatchId { get; set; }
        [Column] public string BatchCode { get; set; }
        [Column] public string BatchCondition { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string InstallationId { get; set; }
        [Column] public string NDTR_ID { get; set; }
        [Column] public string JOTY_ID { get; set; }
        [Column] public string ISC_ID { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string ExecStandardId { get; set; }
        [Column] public bool? IsSpecial { get; set; }
        [Column] public string WED_ID { get; set; }
        [Column] public string ISO_ID { get; set; }
        [Column] public string SER_ID { get; set; }
        [Column] public string TestPackage { get; set; }
        [Column] public DateTime? BatchStartDate { get; set; }
        [Column] public bool? BatchIsClosed { get; set; }
        [Column] public DateTime? BatchCloseDate { get; set; }
        [Column] public DateTime? AskCompleteDate { get; set; }
        [Column] public DateTime? SubmitAskDate { get; set; }
        [Column] public bool? IsPrint { get; set; }
        [Column] public bool? IsPrintRTTestingResult { get; set; }
        [Column] public string ReportFeedback { get; set; }
    }

    [Table(Name = "HJGL_TP_TestPackage")]
    public partial class HJGL_TP_TestPackage
    {
        /// <summary>
        /// Every column except the key is a string, PressureTest and NDTConform included, so their
        /// values are compared as exact text.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string PTP_ID { get; set; }
        [Column] public string PTP_TestPackageNo { get; set; }
        [Column] public string PTP_TestPackageName { get; set; }
        [Column] public string PTP_TestService { get; set; }
        [Column] public string PTP_TestAmbientTemp { get; set; }
        [Column] public string PTP_TestMediumTemp { get; set; }
        [Column] public string PTP_OperationMedium { get; set; }
        [Column] public string PTP_PurgingMedium { get; set; }
        [Column] public string PTP_CleaningMedium { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string InstallationId { get; set; }
        [Column] public string PressureTest { get; set; }
        [Column] public string IsolationRemoval { get; set; }
        [Column] public string OpenValve { get; set; }
        [Column] public string WaterSpecification { get; set; }
        [Column] public string InstallationSpecification { get; set; }
        [Column] public string WorkRecord { get; set; }
        [Column] public string NDTConform { get; set; }
        [Column] public string HotConform { get; set; }
        [Column] public string InstallationCorrectness { get; set; }
        [Column] public string IsolationOpening { get; set; }
        [Column] public string Cover { get; set; }
        [Column] public string ConstructionPlanAsk { get; set; }
        [Column] public string MeetRequirements { get; set; }
        [Column] public string StainlessTestWater { get; set; }
        [Column] public string ComponentReinspection { get; set; }
        [Column] public string MarkClearly { get; set; }
    }

    [Table(Name = "HJGL_CH_HotProessTrust")]
    public partial class HJGL_CH_HotProessTrust
    {
        /// <summary>
        /// ProjectName is stored on the trust as well as on Base_Project, so changing a project's
        /// name leaves existing trust rows as they were, as far as this mapping goes.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HotProessTrustId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string HotProessTrustCode { get; set; }
        [Column] public string ProjectName { get; set; }
        [Column] public string ConstructionNo { get; set; }
        [Column] public string TrustUnitId { get; set; }
        [Column] public string TrstManId { get; set; }
        [Column] public DateTime? CreateDate { get; set; }
        [Column] public string TrustType { get; set; }
        [Column] public bool? IsPrint { get; set; }
    }

    [Table(Name = "HJGL_CH_HotProessTrustItem")]
    public partial class HJGL_CH_HotProessTrustItem
    {
        /// <summary>
        /// The key is HotProessTrustItemId alone, so nothing in the mapping prevents two items with
        /// the same trust and JOT_ID; IsComplete is nullable.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HotProessTrustItemId { get; set; }
        [Column] public string HotProessTrustId { get; set; }
        [Column] public string JOT_ID { get; set; }
        [Column] public string ProessTypes { get; set; }
        [Column] public DateTime? TrustDate { get; set; }
        [Column] public bool? IsComplete { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string TrustItemID { get; set; }
        [Column] public string HardTestResultId { get; set; }
        [Column] public string HardRepairMark { get; set; }
    }

    [Table(Name = "HJGL_View_CH_HotProessTrustItem")]
    public partial class HJGL_View_CH_HotProessTrustItem
    {
        /// <summary>
        /// The view adds ProjectId, ISO_IsoNo, JOT_JointNo, JOT_JointDesc and STE_Code to the
        /// item's ids, so items can be filtered by project without a join.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HotProessTrustItemId { get; set; }
        [Column] public string HotProessTrustId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string JOT_ID { get; set; }
        [Column] public string ISO_IsoNo { get; set; }
        [Column] public string JOT_JointNo { get; set; }
        [Column] public string JOT_JointDesc { get; set; }
        [Column] public string STE_Code { get; set; }
        [Column] public DateTime? TrustDate { get; set; }
        [Column] public string HardTestResultId { get; set; }
        [Column] public string HardRepairMark { get; set; }
    }

    [Table(Name = "PV_CH_HotProessTrustItem")]
    public partial class PV_CH_HotProessTrustItem
    {
        [Column(IsPrimaryKey = true)] public string HotProessTrustItemId { get; set; }
        [Column] public string ProessTypes { get; set; }
    }

    [Table(Name = "HJGL_View_JointInfo")]
    public partial class HJGL_View_JointInfo
    {
        [Column(IsPrimaryKey = true)] public string JOT_ID { get; set; }
        [Column] public string JOT_JointDesc { get; set; }
        [Column] public string STE_Name1 { get; set; }
    }

    [Table(Name = "HJGL_View_JointInfoAndIsoInfo")]
    public partial class HJGL_View_JointInfoAndIsoInfo
    {
        [Column(IsPrimaryKey = true)] public string JOT_ID { get; set; }
        [Column] public string ISO_IsoNo { get; set; }
        [Column] public string JOT_JointNo { get; set; }
    }

    [Table(Name = "HJGL_CH_HotProessResult")]
    public partial class HJGL_CH_HotProessResult
    {
        /// <summary>
        /// IsOK and IsNeedHardTest are nullable, so a result without a verdict reads null rather
        /// than false; HotProessCurveNo is text.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HotProessResultId { get; set; }
        [Column] public string HotProessTrustId { get; set; }
        [Column] public string ProessTypes { get; set; }
        [Column] public string JOT_ID { get; set; }
        [Column] public string HotProessCurveNo { get; set; }
        [Column] public bool? IsOK { get; set; }
        [Column] public DateTime? ResultDate { get; set; }
        [Column] public bool? IsNeedHardTest { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_HotProess")]
    public partial class HJGL_HotProess
    {
        /// <summary>
        /// NDTRate, InspectionNum, CheckNum and TestWeldNum are strings, so these counts need
        /// parsing before arithmetic: "12" parses to 12, while a blank value makes int.Parse throw.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HotProessId { get; set; }
        [Column] public string HotProessNo { get; set; }
        [Column] public DateTime? ProessDate { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string InstallationId { get; set; }
        [Column] public string UnitId { get; set; }
        [Column] public string Tabler { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ProessMethod { get; set; }
        [Column] public string ProessEquipment { get; set; }
        [Column] public string NDTMethod { get; set; }
        [Column] public string NDTRate { get; set; }
        [Column] public string Standards { get; set; }
        [Column] public string InspectionNum { get; set; }
        [Column] public string CheckNum { get; set; }
        [Column] public string TestWeldNum { get; set; }
        [Column] public string Sendee { get; set; }
        [Column] public string CheckUnitId { get; set; }
        [Column] public string HotProessTrustId { get; set; }
    }

    [Table(Name = "HJGL_HotProessItem")]
    public partial class HJGL_HotProessItem
    {
        /// <summary>
        /// PointCount, RequiredT, ActualT, RequestTime and ActualTime are strings, so comparing
        /// required and actual values takes parsing first; SortIndex is the only int here.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HotProessItemId { get; set; }
        [Column] public string HotProessId { get; set; }
        [Column] public string JOT_ID { get; set; }
        [Column] public string PointCount { get; set; }
        [Column] public string RequiredT { get; set; }
        [Column] public string ActualT { get; set; }
        [Column] public string ProessTypes { get; set; }
        [Column] public string RequestTime { get; set; }
        [Column] public string ActualTime { get; set; }
        [Column] public string RecordChartNo { get; set; }
        [Column] public string HardnessReportNo { get; set; }
        [Column] public string HotProessTrustId { get; set; }
        [Column] public DateTime? HotProessDate { get; set; }
        [Column] public int? SortIndex { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "View_HotProessItem")]
    public partial class View_HotProessItem
    {
        [Column(IsPrimaryKey = true)] public string HotProessItemId { get; set; }
        [Column] public string HotProessId { get; set; }
        [Column] public string JOT_ID { get; set; }
    }

    [Table(Name = "HJGL_CH_HardTestReport")]
    public partial class HJGL_CH_HardTestReport
    {
        /// <summary>
        /// Printing of the trust and of the report is tracked separately, by IsPrintTrust with
        /// PrintTrustDate and by IsPrintReport with PrintReportDate; TestRate and TestCount are
        /// strings.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HardTestReportId { get; set; }
        [Column] public string HardTestReportCode { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string ISO_ID { get; set; }
        [Column] public string TrustUnitId { get; set; }
        [Column] public DateTime? TestDate { get; set; }
        [Column] public string InstrumentType { get; set; }
        [Column] public string EquipmentId { get; set; }
        [Column] public string TestStandard { get; set; }
        [Column] public string AuditMan { get; set; }
        [Column] public string TestMan { get; set; }
        [Column] public string HotHardCode { get; set; }
        [Column] public string ContractUnit { get; set; }
        [Column] public string HotProessState { get; set; }
        [Column] public string SurfaceAppearance { get; set; }
        [Column] public string TestMethod { get; set; }
        [Column] public string MaterialStandard { get; set; }
        [Column] public string TestRate { get; set; }
        [Column] public string TestCount { get; set; }
        [Column] public string STE_ID { get; set; }
        [Column] public string FileType { get; set; }
        [Column] public bool? IsPrintTrust { get; set; }
        [Column] public bool? IsPrintReport { get; set; }
        [Column] public DateTime? PrintTrustDate { get; set; }
        [Column] public DateTime? PrintReportDate { get; set; }
        [Column] public string TrustName { get; set; }
        [Column] public string ReportName { get; set; }
        [Column] public string ExecStandard { get; set; }
    }

    [Table(Name = "HJGL_CH_HardTestReportItem")]
    public partial class HJGL_CH_HardTestReportItem
    {
        /// <summary>
        /// HardNessValue is a string, so hardness numbers must be parsed before any limit check;
        /// SortIndex affects order only when a query sorts on it, because SQL returns rows in no
        /// guaranteed order otherwise.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HardTestReportItemId { get; set; }
        [Column] public string HardTestReportId { get; set; }
        [Column] public string JOT_ID { get; set; }
        [Column] public string TestPart { get; set; }
        [Column] public string HardNessValue { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public int? SortIndex { get; set; }
        [Column] public string HotProessTrustId { get; set; }
        [Column] public string Flag { get; set; }
        [Column] public string NewFlag { get; set; }
        [Column] public bool? IsShow { get; set; }
        [Column] public DateTime? CheckDate { get; set; }
    }

    [Table(Name = "HJGL_View_CH_HardTestReportItem")]
    public partial class HJGL_View_CH_HardTestReportItem
    {
        [Column(IsPrimaryKey = true)] public string HardTestReportItemId { get; set; }
        [Column] public string HardTestReportId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string JOT_ID { get; set; }
    }

    [Table(Name = "HJGL_CH_HardTestResult")]
    public partial class HJGL_CH_HardTestResult
    {
        /// <summary>
        /// IsOK and CannotCheck are nullable and independent, so a row may set neither, one or
        /// both.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string HardTestResultId { get; set; }
        [Column] public string HardTestReportId { get; set; }
        [Column] public string JOT_ID { get; set; }
        [Column] public bool? IsOK { get; set; }
        [Column] public DateTime? ResultDate { get; set; }
        [Column] public bool? CannotCheck { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "Base_TeamGroup")]
    public partial class Base_TeamGroup
    {
        [Column(IsPrimaryKey = true)] public string TeamGroupId { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string UnitId { get; set; }
        [Column] public string TeamGroupCode { get; set; }
        [Column] public string TeamGroupName { get; set; }
        [Column] public string Area { get; set; }
        [Column] public string Remark { get; set; }
    }

    [Table(Name = "HJGL_BS_WelderQualifiedProject")]
    public partial class HJGL_BS_WelderQualifiedProject
    {
        /// <summary>
        /// Each row is one qualification for a WED_ID with MaterialType text and a nullable
        /// LimitDate; a check such as LimitDate &gt;= today is false when LimitDate is null, so
        /// rows without a limit fail it.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string WelderQualifiedProjectId { get; set; }
        [Column] public string WED_ID { get; set; }
        [Column] public string MaterialType { get; set; }
        [Column] public DateTime? LimitDate { get; set; }
        [Column] public bool? IsSteelStru { get; set; }
    }

    [Table(Name = "Weld_WeldType")]
    public partial class Weld_WeldType
    {
        [Column(IsPrimaryKey = true)] public string WeldTypeId { get; set; }
        [Column] public string WeldUnit { get; set; }
    }

    [Table(Name = "Weld_WeldInfo")]
    public partial class Weld_WeldInfo
    {
        /// <summary>
        /// ConvertValue and WarnAmount are nullable decimals; a comparison such as balance &lt;
        /// WarnAmount is false in C# when WarnAmount is null, so a material without a warn amount
        /// never triggers it.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string WeldId { get; set; }
        [Column] public string WeldCode { get; set; }
        [Column] public string WeldName { get; set; }
        [Column] public string WeldSpec { get; set; }
        [Column] public string WeldTypeId { get; set; }
        [Column] public decimal? ConvertValue { get; set; }
        [Column] public decimal? WarnAmount { get; set; }
        [Column] public string SteelType { get; set; }
        [Column] public string CreateMan { get; set; }
        [Column] public string ModifyMan { get; set; }
    }

    [Table(Name = "View_UsePosition")]
    public partial class View_UsePosition
    {
        /// <summary>
        /// The key is the ProjectId and UsePosition pair, so the same position text can appear in
        /// several projects, and each distinct pair loads as a single object per context.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ProjectId { get; set; }
        [Column(IsPrimaryKey = true)] public string UsePosition { get; set; }
    }

    [Table(Name = "HJGL_BS_Control")]
    public partial class HJGL_BS_Control
    {
        [Column(IsPrimaryKey = true)] public string ControlId { get; set; }
        [Column] public decimal? Dia { get; set; }
        [Column] public decimal? Size { get; set; }
    }

    [Table(Name = "HJGL_BS_SlopeType")]
    public partial class HJGL_BS_SlopeType
    {
        /// <summary>
        /// This class maps only JST_ID and JST_Code, while JointInfoItem carries a JST_Name.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string JST_ID { get; set; }
        [Column] public string JST_Code { get; set; }
    }

    [Table(Name = "HJGL_BO_BatchDetail")]
    public partial class HJGL_BO_BatchDetail
    {
        /// <summary>
        /// The key is BatchDetailId alone, so the mapping does not stop the same JOT_ID from
        /// appearing under two batches or twice in one batch.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string BatchDetailId { get; set; }
        [Column] public string BatchId { get; set; }
        [Column] public string JOT_ID { get; set; }
    }
}
