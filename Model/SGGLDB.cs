/*
 * Builds the LINQ to SQL context on a connection from an ADO.NET provider factory; the caller's
 * string becomes the connection string, and the configured SGGLDB entry contributes only its
 * provider name.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;

namespace Model
{
    /// <summary>
    /// 数据库上下文。连接取自配置中名为 SGGLDB 的连接字符串所指的 ADO.NET 提供程序（未指定时为 System.Data.SqlClient）。
    /// </summary>
    public partial class SGGLDB : DataContext
    {
        public SGGLDB(string connection)
            : base(CreateConnection(connection))
        {
        }

        private static DbConnection CreateConnection(string connection)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["SGGLDB"];
            string provider = setting == null || string.IsNullOrEmpty(setting.ProviderName) ? "System.Data.SqlClient" : setting.ProviderName;
            // GetFactory throws if the named provider is not registered, so a wrong ProviderName
            // makes the constructor fail before any query runs.
            DbConnection conn = DbProviderFactories.GetFactory(provider).CreateConnection();
            conn.ConnectionString = connection;
            return conn;
        }
    }
}
