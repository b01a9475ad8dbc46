/*
 * Carries a project record across the API boundary, reusing the Base_Project column names and
 * types so values copy property by property; EquipmentName, TagNum, ProductNum and BodyMaterial
 * are not carried.
 */
using System;

namespace Model.APIItem
{
    /// <summary>
    /// 项目
    /// </summary>
    public class BaseProjectItem
    {
        public string ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public string ShortName { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string ProjectPrincipal { get; set; }
        public string ProjectManager { get; set; }
        public string TechnicalPrincipal { get; set; }
        public string SecurePrincipal { get; set; }
        public string Remark { get; set; }
        public string WatchUnit { get; set; }
        public string SubUnit { get; set; }
        public bool? IsClosed { get; set; }
        public string TestEngineeringCode { get; set; }
        public string ProjectSoft { get; set; }
        public string CheckUnitId { get; set; }
        public string TestStandardId { get; set; }
        public string CreateManId { get; set; }
        public bool? PowerIsExtracted { get; set; }
        /// <summary>
        /// IsRed has no column on Base_Project, so it holds only what the code filling the item
        /// sets, and null otherwise.
        /// </summary>
        public bool? IsRed { get; set; }
    }
}
