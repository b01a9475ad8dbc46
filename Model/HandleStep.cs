namespace Model
{
    /// <summary>
    /// 下拉项（Id 与名称）
    /// </summary>
    public class HandleStep
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
