/*
 * Holds the three identifying columns of Base_Project, with the same names and types.
 */
namespace Model
{
    /// <summary>
    /// 项目（Id、编号与名称）
    /// </summary>
    public class BaseProject
    {
        public string ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
    }
}
