using System;

namespace BLL
{
    /// <summary>
    /// 主键生成
    /// </summary>
    public static class SQLHelper
    {
        /// <summary>
        /// 新的主键
        /// </summary>
        public static string GetNewID()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 表的新主键
        /// </summary>
        public static string GetNewID(Type table)
        {
            return GetNewID();
        }
    }
}
