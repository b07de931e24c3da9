// Stand-in for SQL Server: EF6 provider running its SQL on SQLite.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using Mono.Data.Sqlite;

namespace Common
{
public class SqliteConfiguration : DbConfiguration
{
public SqliteConfiguration()
{
    SetProviderServices("Mono.Data.Sqlite", new SqliteServices());
}
}

public class SqliteServices : DbProviderServices
{
protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
{
    var sql = SqlProviderServices.Instance.CreateCommandDefinition(manifest, commandTree).CreateCommand();
    var command = new SqliteCommand(sql.CommandText.Replace("[dbo].", "").Replace("TOP (1) ", ""));
    foreach (DbParameter parameter in sql.Parameters)
        command.Parameters.Add(new SqliteParameter(parameter.ParameterName));
    return CreateCommandDefinition(command);
}

protected override string GetDbProviderManifestToken(DbConnection connection)
{
    // The manifest token is fixed here, whereas SQL Server's provider derives it from the
    // connected server's version.
    return "2008";
}

protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
{
    return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
}
}
}
