/*
 * Carries a unit with every column mapped on Base_Unit except Email; IsSubUnit and IsMain stay
 * nullable as they are in the table.
 */
namespace Model.APIItem
{
    /// <summary>
    /// 单位
    /// </summary>
    public class BaseUnitItem
    {
        public string UnitId { get; set; }
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
        public string ProjectRange { get; set; }
        public string Corporate { get; set; }
        public string Address { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public bool? IsSubUnit { get; set; }
        public bool? IsMain { get; set; }
    }
}
