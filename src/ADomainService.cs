/*
 * Opens LDAP connections to an Active Directory domain and walks down to organizational units
 * inside it. IsConnected builds and binds a DirectoryEntry, and returns null when binding fails.
 * Its result is meant to be passed to IsExistOU, which descends one OU level per path segment from
 * that entry. Both methods log any exception through ErrLogInfo and return null.
 */
using System;
using System.DirectoryServices;
namespace BLL
{
    public class ADomainService
    {
        /// <summary>
        /// 连接AD域目录方法
        /// </summary>
        /// <param name="domainName">域目录名称:如果想本机登录到域目录上，需要有授信关系,并且是用域管理员账户登录的,就不需要传入username和password，这样是利用windows的集成身份认证机制来实现的，其实就是使用当前用户</param>
        /// <param name="userName">域目录中任意一个合法的域账户:可选参数（用来认证是否对AD域目录有权限）</param>
        /// <param name="userPwd">该域账户所对应的密码:可选参数</param>
        /// <returns>创建的域目录对象，可能是null</returns>
        public static DirectoryEntry IsConnected(string domainName, string userName, string userPwd)
        {
            DirectoryEntry entry = new DirectoryEntry();
            try
            {
                // The path is built from the domain name alone, so the connection binds to the
                // domain root rather than to a specific OU.
                entry.Path = string.Format("LDAP://{0}", domainName);
                entry.Username = userName;
                // The password is passed through CommonService.Base64Decode before use, so callers
                // pass it in that encoded form.
                entry.Password = CommonService.Base64Decode(userPwd);
                //注意：这句话是必须的,否则就是域管理员，也不能访问！
                entry.RefreshCache();
                return entry;
            }
            catch (Exception ex)
            {
                ErrLogInfo.WriteLog(ex.ToString());
                // The half-configured entry is disposed on failure, so callers get either a bound
                // entry or null.
                entry.Dispose();
                return null;
            }
        }

        /// <summary>
        /// 检查域中OU是否存在
        /// </summary>
        /// <param name="entry">指定域中的目录</param>
        /// <param name="domainName">域中的名称</param>
        /// <param name="domainOU">域组织名称（绝对路径不能含域名）</param>
        /// <returns>返回指定的OU</returns>
        public static DirectoryEntry IsExistOU(DirectoryEntry entry, string domainName, string domainOU)
        {
            // rootEntry starts as the caller's entry, so a path made only of root segments returns
            // the entry unchanged.
            DirectoryEntry rootEntry = entry;
            try
            {
                //按照“/”来拆分OU名称，并遍历向下查找
                foreach (string ou in domainOU.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    //排除根目录
                    if (!ou.Equals(domainName, StringComparison.OrdinalIgnoreCase) && !ou.Equals(domainName + ".com", StringComparison.OrdinalIgnoreCase))
                    {
                        //Find 会改变entry
                        entry = entry.Children.Find("OU=" + ou);
                        rootEntry = entry;
                    }
                }
                // If every segment was skipped or the path was empty, this is the passed-in entry.
                return rootEntry;
            }
            catch (Exception ex)
            {
                ErrLogInfo.WriteLog(ex.ToString());
                return null;
            }
        }
    }
}
