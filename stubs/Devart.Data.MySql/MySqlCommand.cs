// Stand-in for Devart.Data.MySql.MySqlCommand (dotConnect for MySQL), handing on to MySqlConnector.
using System.Data;
using System.Data.Common;

namespace Devart.Data.MySql
{
  public class MySqlCommand : DbCommand
  {
    private readonly MySqlConnector.MySqlCommand inner = new MySqlConnector.MySqlCommand();
    private MySqlConnection connection;

    public MySqlCommand()
    {
    }

    public MySqlCommand(string commandText, MySqlConnection connection)
    {
      CommandText = commandText;
      Connection = connection;
    }

    public override string CommandText
    {
      get { return inner.CommandText; }
      set { inner.CommandText = value; }
    }

    public override int CommandTimeout
    {
      get { return inner.CommandTimeout; }
      set { inner.CommandTimeout = value; }
    }

    public override CommandType CommandType
    {
      get { return inner.CommandType; }
      set { inner.CommandType = value; }
    }

    public override bool DesignTimeVisible { get; set; }

    public override UpdateRowSource UpdatedRowSource
    {
      get { return inner.UpdatedRowSource; }
      set { inner.UpdatedRowSource = value; }
    }

    public new MySqlConnection Connection
    {
      get { return connection; }
      set
      {
        connection = value;
        inner.Connection = value?.Inner;
      }
    }

    protected override DbConnection DbConnection
    {
      get { return Connection; }
      set { Connection = (MySqlConnection)value; }
    }

    protected override DbParameterCollection DbParameterCollection => inner.Parameters;

    protected override DbTransaction DbTransaction
    {
      get { return inner.Transaction; }
      set { inner.Transaction = (MySqlConnector.MySqlTransaction)value; }
    }

    public override void Cancel() => inner.Cancel();

    public override int ExecuteNonQuery() => inner.ExecuteNonQuery();

    public override object ExecuteScalar() => inner.ExecuteScalar();

    public override void Prepare() => inner.Prepare();

    public new MySqlDataReader ExecuteReader() => new MySqlDataReader(inner.ExecuteReader());

    protected override DbParameter CreateDbParameter() => inner.CreateParameter();

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new MySqlDataReader(inner.ExecuteReader(behavior));

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        inner.Dispose();
      base.Dispose(disposing);
    }
  }
}
