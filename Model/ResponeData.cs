namespace Model
{
    /// <summary>
    /// 接口返回数据：code 1 成功，0 失败
    /// </summary>
    public class ResponeData
    {
        public int code { get; set; } = 1;
        public string message { get; set; }
        public object data { get; set; }
    }
}
