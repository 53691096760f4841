// Stand-in for Devart.Data.Oracle.OracleConnection (dotConnect for Oracle), handing on to Npgsql: a PostgreSQL server stands in for Oracle; ChangeDatabase switches the current schema (the search_path), and scripts run through OracleScript.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Devart.Data.Oracle
{
  public class OracleConnection : DbConnection, Devart.Common.IDbConnectionExtension
  {
    internal readonly NpgsqlConnection Inner;

    public OracleConnection()
    {
      Inner = new NpgsqlConnection();
    }

    public OracleConnection(string connectionString)
    {
      Inner = new NpgsqlConnection(connectionString);
    }

    public override string ConnectionString
    {
      get { return Inner.ConnectionString; }
      set { Inner.ConnectionString = value; }
    }

    public static OracleHomeCollection Homes { get; } = new OracleHomeCollection();

    public override string Database => Inner.Database;

    public override string DataSource => Inner.DataSource;

    public override string ServerVersion => Inner.ServerVersion;

    public override ConnectionState State => Inner.State;

    public override void ChangeDatabase(string databaseName)
    {
      using (OracleCommand command = new OracleCommand("SELECT set_config('search_path', quote_ident(@schema) || ', ' || current_setting('search_path'), false)", this))
      {
        command.Parameters.Add(new Npgsql.NpgsqlParameter("schema", databaseName));
        command.ExecuteNonQuery();
      }
    }

    public Devart.Common.IDbScript CreateScript() => new OracleScript();

    public Devart.Common.ISqlExecutor CreateSqlExecutor() => CreateCommand();

    public override void Close() => Inner.Close();

    public override void Open() => Inner.Open();

    public bool AutoCommit => true;

    public void Commit()
    {
    }

    public new OracleCommand CreateCommand() => new OracleCommand(null, this);

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);

    protected override DbCommand CreateDbCommand() => CreateCommand();

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        Inner.Dispose();
      base.Dispose(disposing);
    }
  }
}
