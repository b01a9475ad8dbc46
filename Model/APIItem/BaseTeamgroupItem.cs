/*
 * Carries a team group with exactly the seven columns mapped on Base_TeamGroup, in a different
 * order, so it copies one to one by name.
 */
namespace Model.APIItem
{
    /// <summary>
    /// 班组
    /// </summary>
    public class BaseTeamgroupItem
    {
        public string TeamGroupId { get; set; }
        public string TeamGroupCode { get; set; }
        public string TeamGroupName { get; set; }
        public string UnitId { get; set; }
        public string Remark { get; set; }
        public string Area { get; set; }
        public string ProjectId { get; set; }
    }
}
