// Stand-in for Devart.Data.MySql.MySqlConnection (dotConnect for MySQL), handing on to MySqlConnector.
using System.Data;
using System.Data.Common;

namespace Devart.Data.MySql
{
  public class MySqlConnection : DbConnection
  {
    internal readonly MySqlConnector.MySqlConnection Inner;

    public MySqlConnection()
    {
      Inner = new MySqlConnector.MySqlConnection();
    }

    public MySqlConnection(string connectionString)
    {
      Inner = new MySqlConnector.MySqlConnection(connectionString);
    }

    public override string ConnectionString
    {
      get { return Inner.ConnectionString; }
      set { Inner.ConnectionString = value; }
    }

    public override string Database => Inner.Database;

    public override string DataSource => Inner.DataSource;

    public override string ServerVersion => Inner.ServerVersion;

    public override ConnectionState State => Inner.State;

    public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

    public override void Close() => Inner.Close();

    public override void Open() => Inner.Open();

    public new MySqlCommand CreateCommand() => new MySqlCommand(null, this);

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
