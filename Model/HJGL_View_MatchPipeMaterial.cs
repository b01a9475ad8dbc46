/*
 * Because MatchCount has no Column attribute, every row loaded from the view starts with 0, and
 * any query that LINQ to SQL translates to SQL cannot refer to it.
 */
namespace Model
{
    /// <summary>
    /// 匹配记录（视图）：本次匹配数量只在内存中计算，不是视图的列
    /// </summary>
    public partial class HJGL_View_MatchPipeMaterial
    {
        public decimal MatchCount { get; set; }
    }
}
