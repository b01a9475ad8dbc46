/*
 * Appends timestamped lines to ErrLog.txt under Funs.RootPath, or under the application base
 * directory when RootPath is null.
 */
using System;
using System.IO;

namespace BLL
{
    /// <summary>
    /// 错误日志，写在网站根目录的 ErrLog.txt
    /// </summary>
    public static class ErrLogInfo
    {
        public static void WriteLog(string message)
        {
            string path = Path.Combine(Funs.RootPath ?? AppDomain.CurrentDomain.BaseDirectory, "ErrLog.txt");
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }

        public static void WriteLog(Exception ex)
        {
            // Exception.ToString gives the type, message, inner exceptions and stack trace.
            WriteLog(ex.ToString());
        }
    }
}
