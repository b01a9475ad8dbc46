/*
 * Carries a welder record across the API boundary; each property has a column of the same name and
 * type on HJGL_BS_Welder, which also maps MaxHanTiao and MaxWeldingWire, and those two are not
 * carried.
 */
using System;

namespace Model.APIItem
{
    /// <summary>
    /// 焊工
    /// </summary>
    public class WelderItem
    {
        public string WED_ID { get; set; }
        public string WED_Unit { get; set; }
        public string EDU_ID { get; set; }
        public string SE_EquipmentID { get; set; }
        public string NP_NondestructivePersonID { get; set; }
        public string WED_Code { get; set; }
        public string WED_Name { get; set; }
        public string WED_UserType { get; set; }
        public string WED_Sex { get; set; }
        public DateTime? WED_Birthday { get; set; }
        public string WED_WorkCode { get; set; }
        public string WED_Class { get; set; }
        /// <summary>
        /// Din and joint totals come in base and Extend pairs, decimal for Din and int for joint
        /// counts, and all are nullable, so an unset total reads as null rather than zero.
        /// </summary>
        public decimal? WED_TotalDin { get; set; }
        public int? WED_TotalJoint { get; set; }
        public decimal? WED_ExtendDin { get; set; }
        public int? WED_ExtendJoint { get; set; }
        public int? WED_RepairJoint { get; set; }
        public bool? WED_IfOnGuard { get; set; }
        public string WED_Remark { get; set; }
        public int? WED_TotalFilm { get; set; }
        public int? WED_PassFilm { get; set; }
        public int? WED_ExtendTotalFilm { get; set; }
        public int? WED_ExtendPassFilm { get; set; }
        public string ProjectId { get; set; }
        /// <summary>
        /// Thickness and size limits are separate nullable max and min values; a C# comparison
        /// against a null limit is false, so a welder with a missing bound fails the range check
        /// instead of passing it.
        /// </summary>
        public decimal? ThicknessMax { get; set; }
        public decimal? ThicknessMin { get; set; }
        public decimal? SizesMax { get; set; }
        public decimal? SizesMin { get; set; }
        public DateTime? RecordDate { get; set; }
        public string MyFinger { get; set; }
        public string SignatureUrl { get; set; }
        public string Education { get; set; }
        public string WED_States { get; set; }
        public bool? IsOAM { get; set; }
        public DateTime? LimitDate { get; set; }
        public string IdentityCard { get; set; }
        public string AttachUrl { get; set; }
        public bool? IsFaceTrain { get; set; }
    }
}
