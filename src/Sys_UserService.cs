/*
 * Looks up a user by id and hashes passwords into fixed-length text.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BLL
{
    /// <summary>
    /// 用户
    /// </summary>
    public static class Sys_UserService
    {
        /// <summary>
        /// 根据用户Id取用户
        /// </summary>
        public static Model.Sys_User GetUsersByUserId(string userId)
        {
            return Funs.DB.Sys_User.FirstOrDefault(e => e.UserId == userId);
        }

        /// <summary>
        /// 密码加密（MD5，大写十六进制）
        /// </summary>
        public static string EncryptionPassword(string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Null is hashed as the empty string, so null and "" give the same digest.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
                StringBuilder str = new StringBuilder();
                foreach (byte b in hash)
                {
                    // X2 pads each byte to two digits, e.g. byte 10 becomes "0A", so every digest
                    // is 32 characters.
                    str.Append(b.ToString("X2"));
                }
                return str.ToString();
            }
        }
    }
}
