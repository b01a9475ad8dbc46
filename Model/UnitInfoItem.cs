/*
 * Holds one unit's id, code, name and email as plain settable strings.
 */
namespace Model
{
    /// <summary>
    /// 接口返回的单位信息
    /// </summary>
    public class UnitInfoItem
    {
        public string UnitId { get; set; }
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
        public string Email { get; set; }
    }
}
