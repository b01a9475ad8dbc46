/*
 * Has the same three project fields as BaseProject plus an int isExists, which reads 0 when it is
 * never set.
 */
namespace Model
{
    /// <summary>
    /// 项目及其未打印委托项数
    /// </summary>
    public class BaseProjectOutput
    {
        public string ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public int isExists { get; set; }
    }
}
