/*
 * Carries one steel record across the API boundary; each property has a column of the same name
 * and type on HJGL_BS_Steel, which also has IsUse.
 */
namespace Model.APIItem
{
    /// <summary>
    /// 钢材
    /// </summary>
    public class BSteelItem
    {
        public string STE_ID { get; set; }
        public string STE_Code { get; set; }
        public string STE_Name { get; set; }
        public string STE_SteelType { get; set; }
        public string STE_Remark { get; set; }
        public string MaterialType { get; set; }
        public string MaterialGroup { get; set; }
        public string HardQuaStandard { get; set; }
    }
}
