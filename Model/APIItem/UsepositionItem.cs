/*
 * Mirrors the two key columns of View_UsePosition, a project and position pair.
 */
namespace Model.APIItem
{
    /// <summary>
    /// 使用部位
    /// </summary>
    public class UsepositionItem
    {
        public string UsePosition { get; set; }
        public string ProjectId { get; set; }
    }
}
