using System.Data.Common;
using Devart.Data.SqlServer;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
  public class RestoreOperation : Restore
  {
    public override DbConnection CreateConnection(string connectionString)
    {
      return new SqlConnection(connectionString);
    }

    public override bool IsAzure(DbConnection connection)
    {
      using (DbCommand command = connection.CreateCommand())
      {
        command.CommandText = "SELECT CAST(SERVERPROPERTY('EngineEdition') AS int)";
        return (command.ExecuteScalar() as int?) == 5;
      }
    }

    protected override string GetCreateDatabaseText(string database)
    {
      return string.Format("IF DB_ID(N'{0}') IS NULL CREATE DATABASE [{1}]", database.Replace("'", "''"), database.Replace("]", "]]"));
    }
  }
}
