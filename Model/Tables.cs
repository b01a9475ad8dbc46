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
        public Table<Sys_System> Sys_System { get { return GetTable<Sys_System>(); } }
        public Table<Sys_Menu> Sys_Menu { get { return GetTable<Sys_Menu>(); } }
        public Table<ButtonToMenu> ButtonToMenu { get { return GetTable<ButtonToMenu>(); } }
        public Table<Sys_ButtonPower> Sys_ButtonPower { get { return GetTable<Sys_ButtonPower>(); } }
        public Table<Sys_RolePower> Sys_RolePower { get { return GetTable<Sys_RolePower>(); } }
        public Table<Project_User> Project_User { get { return GetTable<Project_User>(); } }
        public Table<Project_RolePower> Project_RolePower { get { return GetTable<Project_RolePower>(); } }
        public Table<Project_RoleButtonPower> Project_RoleButtonPower { get { return GetTable<Project_RoleButtonPower>(); } }
        public Table<Project_UserPower> Project_UserPower { get { return GetTable<Project_UserPower>(); } }
        public Table<Project_UserButtonPower> Project_UserButtonPower { get { return GetTable<Project_UserButtonPower>(); } }
        public Table<Base_Project> Base_Project { get { return GetTable<Base_Project>(); } }
        public Table<Common_ReportServer> Common_ReportServer { get { return GetTable<Common_ReportServer>(); } }
        public Table<Project_Sys_Set> Project_Sys_Set { get { return GetTable<Project_Sys_Set>(); } }
        public Table<Project_Unit> Project_Unit { get { return GetTable<Project_Unit>(); } }
        public Table<Base_Unit> Base_Unit { get { return GetTable<Base_Unit>(); } }
        public Table<Project_WorkArea> Project_WorkArea { get { return GetTable<Project_WorkArea>(); } }
        public Table<AudiFlow> AudiFlow { get { return GetTable<AudiFlow>(); } }
        public Table<HJGL_CH_Trust> HJGL_CH_Trust { get { return GetTable<HJGL_CH_Trust>(); } }
        public Table<HJGL_CH_TrustItem> HJGL_CH_TrustItem { get { return GetTable<HJGL_CH_TrustItem>(); } }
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
        [Column] public string RoleId { get; set; }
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
        [Column(IsPrimaryKey = true)] public string MenuId { get; set; }
        [Column] public string MenuModule { get; set; }
        [Column] public int? SortIndex { get; set; }
    }

    [Table(Name = "ButtonToMenu")]
    public partial class ButtonToMenu
    {
        [Column(IsPrimaryKey = true)] public string ButtonToMenuId { get; set; }
        [Column] public string MenuId { get; set; }
        [Column] public string ButtonName { get; set; }
    }

    [Table(Name = "Sys_ButtonPower")]
    public partial class Sys_ButtonPower
    {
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
        [Column(IsPrimaryKey = true)] public string ProjectUnitId { get; set; }
        [Column] public string ProjectId { get; set; }
    }

    [Table(Name = "Base_Unit")]
    public partial class Base_Unit
    {
        [Column(IsPrimaryKey = true)] public string UnitId { get; set; }
        [Column] public string UnitName { get; set; }
    }

    [Table(Name = "Project_WorkArea")]
    public partial class Project_WorkArea
    {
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
        [Column(IsPrimaryKey = true)] public string CH_TrustID { get; set; }
        [Column] public string ProjectId { get; set; }
        [Column] public string CH_NDTMethod { get; set; }
    }

    [Table(Name = "HJGL_CH_TrustItem")]
    public partial class HJGL_CH_TrustItem
    {
        [Column(IsPrimaryKey = true)] public string CH_TrustItemID { get; set; }
        [Column] public string CH_TrustID { get; set; }
        [Column] public DateTime? Record_PrintDate { get; set; }
    }
}
