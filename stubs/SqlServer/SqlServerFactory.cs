// Stands in for SQL Server: the ADO.NET provider factory that LINQ to SQL's connection comes from.
// Registered under <system.data><DbProviderFactories> with the invariant name "SqlServer".
using System.Data.Common;
using Npgsql;

namespace SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }

        public override DbCommand CreateCommand() { return new SqlServerCommand(); }

        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
    }
}
