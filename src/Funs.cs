/*
 * Provides the shared database context, connection string, root path and lenient conversions used
 * by the services. Funs.DB hands the same LINQ to SQL context to every caller within one HTTP
 * request, or within one thread outside requests. Inserts and deletes queued by different services
 * therefore go out together at the next SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    /// <summary>
    /// 通用方法类
    /// </summary>
    public static class Funs
    {
        /// <summary>
        /// Each thread gets its own copy, which is read only when HttpContext.Current is null; it
        /// starts null on every thread and DB fills it lazily.
        /// </summary>
        [ThreadStatic]
        private static SGGLDB db;

        /// <summary>
        /// 网站根目录
        /// </summary>
        public static string RootPath { get; set; }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnString
        {
            // A missing SGGLDB entry makes this throw NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["SGGLDB"].ConnectionString; }
        }

        /// <summary>
        /// 数据库上下文（有请求时每个请求一个，否则每个线程一个）
        /// </summary>
        public static SGGLDB DB
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    SGGLDB requestDb = context.Items["SGGLDB"] as SGGLDB;
                    if (requestDb == null)
                    {
                        requestDb = new SGGLDB(ConnString);
                        context.Items["SGGLDB"] = requestDb;
                    }
                    return requestDb;
                }
                if (db == null)
                {
                    db = new SGGLDB(ConnString);
                }
                return db;
            }
        }

        /// <summary>
        /// 字符串转整数，不是整数时返回null
        /// </summary>
        public static int? GetNewInt(string value)
        {
            int result;
            if (int.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 字符串转整数，不是整数时返回0
        /// </summary>
        public static int GetNewIntOrZero(string value)
        {
            return GetNewInt(value) ?? 0;
        }

        /// <summary>
        /// 按分隔符拆分字符串，去掉空项
        /// </summary>
        public static List<string> GetStrListByStr(string str, char separator)
        {
            // Example: "a,,b," with ',' gives [a, b]; null gives an empty list.
            return (str ?? "").Split(separator).Where(x => x != "").ToList();
        }
    }
}
