/*
 * Tests the mobile login against the database. A user account logs in with its password and a
 * welder code with the last six digits of the identity card. The returned ResponeData carries a
 * code, a message and a UserItem whose Type says which kind of account matched. Rows are queued on
 * Funs.DB and submitted before each login.
 */
using System;
using BLL;
using BLL.API;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Log in as a user or as a welder, through the database.</summary>
    public class LoginTests
    {
        /// <summary>
        /// A unique code starting with T, so each test's account or welder code matches only its
        /// own row.
        /// </summary>
        private static string NewCode() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        [Fact]
        public void UserLogsInWithPasswordAndIsRefusedWithAWrongOne()
        {
            string account = NewCode();
            // The password is stored in the form EncryptionPassword produces, and logging in with
            // the plain "secret" then succeeds.
            Funs.DB.Sys_User.InsertOnSubmit(new Sys_User { UserId = Guid.NewGuid().ToString(), Account = account, UserName = "张三", UserCode = "U1", Password = Sys_UserService.EncryptionPassword("secret"), IsPost = true });
            Funs.DB.SubmitChanges();

            ResponeData ok = APILoginServices.login(account, "secret");
            var user = Assert.IsType<UserItem>(ok.data);
            Assert.Equal(1, ok.code);
            Assert.Equal("user", user.Type);
            Assert.Equal("张三", user.Name);

            ResponeData wrong = APILoginServices.login(account, "other");
            // A wrong password returns code 0, against 1 on success.
            Assert.Equal(0, wrong.code);
            Assert.Equal("密码错误", wrong.message);
        }

        [Fact]
        public void WelderLogsInWithTheLastSixDigitsOfTheIdentityCard()
        {
            string code = NewCode();
            // No LimitDate is set here, and this welder still logs in.
            Funs.DB.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder { WED_ID = Guid.NewGuid().ToString(), WED_Code = code, WED_Name = "李四", IdentityCard = "110101199001011234" });
            Funs.DB.SubmitChanges();

            var welder = Assert.IsType<UserItem>(APILoginServices.login(code, "011234").data);
            Assert.Equal("welder", welder.Type);
            Assert.Equal("110101199001011234", welder.IdentityCard);

            // A wrong six digits and a shorter input give the same message, so only the exact last
            // six digits match.
            Assert.Equal("身份证后6未错误", APILoginServices.login(code, "999999").message);
            Assert.Equal("身份证后6未错误", APILoginServices.login(code, "1234").message);
            Assert.Equal("账号或焊工号不存在", APILoginServices.login(NewCode(), "011234").message);

            // A welder whose certificate is still valid logs in; one whose certificate ran out does not.
            string valid = NewCode(), expired = NewCode();
            Funs.DB.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder { WED_ID = Guid.NewGuid().ToString(), WED_Code = valid, IdentityCard = "110101199001011234", LimitDate = DateTime.Now.AddYears(1) });
            Funs.DB.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder { WED_ID = Guid.NewGuid().ToString(), WED_Code = expired, IdentityCard = "110101199001011234", LimitDate = DateTime.Now.AddDays(-1) });
            Funs.DB.SubmitChanges();
            Assert.Equal("welder", Assert.IsType<UserItem>(APILoginServices.login(valid, "011234").data).Type);
            // An expired LimitDate gets the same message as an unknown code, not a separate one.
            Assert.Equal("账号或焊工号不存在", APILoginServices.login(expired, "011234").message);
        }
    }
}
