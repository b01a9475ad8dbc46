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
}
