/*
 * Carries a weld material record: the first ten properties are the Weld_WeldInfo columns, and
 * WeldUnit, which is not one of them, matches the column of that name on Weld_WeldType, the table
 * Weld_WeldInfo points to by WeldTypeId.
 */
namespace Model.APIItem
{
    /// <summary>
    /// 焊材信息
    /// </summary>
    public class WeldInfoItem
    {
        public string WeldId { get; set; }
        public string WeldCode { get; set; }
        public string WeldName { get; set; }
        public string WeldSpec { get; set; }
        public string WeldTypeId { get; set; }
        public decimal? ConvertValue { get; set; }
        public decimal? WarnAmount { get; set; }
        public string SteelType { get; set; }
        public string ModifyMan { get; set; }
        public string CreateMan { get; set; }
        public string WeldUnit { get; set; }
    }
}
