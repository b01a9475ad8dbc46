/*
 * Authenticates a login by trying the account first as a system user and then as a welder code. On
 * success it returns a UserItem whose Type tells the caller which kind of identity matched. A
 * failed check sets code 0 and a message instead of data.
 */
using Model;
using System;
using System.Linq;
using System.Web;
using System.Management;
namespace BLL.API
{
    public class APILoginServices
    {
        //account-账户
        //password - 密码
        public static ResponeData login(string account, string password)
        {
            ResponeData response = new ResponeData();
  
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                // Only users with IsPost true are considered. An account not found here falls
                // through to the welder lookup, even when a user with IsPost false exists.
                Model.Sys_User user = db.Sys_User.FirstOrDefault(x => x.Account == account && x.IsPost == true);
                if (user != null)
                {
                    string strPassword = Sys_UserService.EncryptionPassword(password);
                    if (user.Password == strPassword)
                    {
                        UserItem item = new UserItem();
                        item.ID = user.UserId;
                        item.Name = user.UserName;
                        item.Code = user.UserCode;
                        item.Type = "user";
                        response.data = item;
                    }
                    else
                    {
                        response.code = 0;
                        response.message = "密码错误";
                        return response;
                    }
                }
                else
                {
                    // A welder qualifies only while LimitDate is unset or still later than the
                    // server's current local time.
                    Model.HJGL_BS_Welder welder = db.HJGL_BS_Welder.FirstOrDefault(x => x.WED_Code == account && (x.LimitDate == null || x.LimitDate > DateTime.Now));
                    if (welder != null)
                    {
                        // The password must be exactly six characters and match the end of
                        // IdentityCard. For example, a card ending in 12345X accepts 12345X but
                        // rejects 2345X.
                        if (!string.IsNullOrEmpty(welder.IdentityCard) && welder.IdentityCard.EndsWith(password) && password.Length==6)
                        {
                            UserItem item = new UserItem();
                            item.ID = welder.WED_ID;
                            item.Name = welder.WED_Name;
                            item.Code = welder.WED_Code;
                            item.IdentityCard = welder.IdentityCard;
                            item.Type = "welder";
                            response.data = item;
                        }
                        else
                        {
                            response.code = 0;
                            response.message = "身份证后6未错误";
                            return response;
                        }
                    }
                    else
                    {
                        // This branch does not return early but reaches the same final return,
                        // carrying code 0 and no data.
                        response.code = 0;
                        response.message = "账号或焊工号不存在";
                    }
                }
            }

            return response;
        }
    }
}
