/*
 * Carries a logged-in person's id, name, code, identity card number and type as plain strings.
 */
namespace Model
{
    /// <summary>
    /// 登录用户（用户或焊工）
    /// </summary>
    public class UserItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string IdentityCard { get; set; }
        public string Type { get; set; }
    }
}
