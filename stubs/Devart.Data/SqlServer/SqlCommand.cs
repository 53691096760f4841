// Stand-in for Devart.Data.SqlServer.SqlCommand, SqlTransaction and SqlServerProviderFactory of dotConnect for SQL
// Server (the maker's): they hand on to the framework's SqlClient command and transaction of the open connection.
using System;
using System.Data;
using System.Data.Common;
using Devart.Common;
using ProviderCore;

namespace Devart.Data.SqlServer
{
  public class SqlCommand : DbCommand, IDbCommandExtension
  {
    private readonly System.Data.SqlClient.SqlCommand native = new System.Data.SqlClient.SqlCommand();
    private DbConnection connection;
    private SqlTransaction transaction;

    public SqlCommand()
    {
    }

    public SqlCommand(string commandText)
    {
      CommandText = commandText;
    }

    public override string CommandText
    {
      get { return native.CommandText; }
      set { native.CommandText = value; }
    }

    public override int CommandTimeout
    {
      get { return native.CommandTimeout; }
      set { native.CommandTimeout = value; }
    }

    public override CommandType CommandType
    {
      get { return native.CommandType; }
      set { native.CommandType = value; }
    }

    public override UpdateRowSource UpdatedRowSource
    {
      get { return native.UpdatedRowSource; }
      set { native.UpdatedRowSource = value; }
    }

    public override bool DesignTimeVisible { get; set; }

    protected override DbConnection DbConnection
    {
      get { return connection; }
      set { connection = value; }
    }

    protected override DbParameterCollection DbParameterCollection
    {
      get { return native.Parameters; }
    }

    protected override DbTransaction DbTransaction
    {
      get { return transaction; }
      set { transaction = (SqlTransaction)value; }
    }

    private System.Data.SqlClient.SqlCommand Prepared()
    {
      DbConnectionBase owner = connection as DbConnectionBase;
      native.Connection = owner != null && owner.State == ConnectionState.Open ? ((ProviderConnection)owner.GetInternalConnection()).InternalConnection : null;
      native.Transaction = transaction != null ? (System.Data.SqlClient.SqlTransaction)transaction.NativeTransaction : null;
      return native;
    }

    private T Run<T>(Func<System.Data.SqlClient.SqlCommand, T> action)
    {
      try
      {
        return action(Prepared());
      }
      catch (System.Data.SqlClient.SqlException e)
      {
        throw SqlException.CreateException(e);
      }
    }

    public override void Cancel()
    {
      native.Cancel();
    }

    public override void Prepare()
    {
      Run(c => { c.Prepare(); return 0; });
    }

    protected override DbParameter CreateDbParameter()
    {
      return native.CreateParameter();
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
      return Run(c => c.ExecuteReader(behavior));
    }

    public override int ExecuteNonQuery()
    {
      return Run(c => c.ExecuteNonQuery());
    }

    public override object ExecuteScalar()
    {
      return Run(c => c.ExecuteScalar());
    }
  }

  public class SqlTransaction : DbTransaction
  {
    private readonly DbConnectionBase connection;

    public SqlTransaction(DbConnectionBase connection, IDbTransaction nativeTransaction)
    {
      this.connection = connection;
      NativeTransaction = nativeTransaction;
    }

    public event EventHandler StateChanging;

    public event EventHandler StateChanged;

    public IDbTransaction NativeTransaction { get; private set; }

    public bool IsZombied
    {
      get { return NativeTransaction.Connection == null; }
    }

    public override IsolationLevel IsolationLevel
    {
      get { return NativeTransaction.IsolationLevel; }
    }

    protected override DbConnection DbConnection
    {
      get { return connection; }
    }

    public override void Commit()
    {
      End(NativeTransaction.Commit);
    }

    public override void Rollback()
    {
      End(NativeTransaction.Rollback);
    }

    private void End(Action action)
    {
      StateChanging?.Invoke(this, EventArgs.Empty);
      try
      {
        action();
      }
      catch (System.Data.SqlClient.SqlException e)
      {
        throw SqlException.CreateException(e);
      }
      StateChanged?.Invoke(this, EventArgs.Empty);
    }
  }

  public class SqlServerProviderFactory : DbProviderFactory
  {
    public static readonly SqlServerProviderFactory Instance = new SqlServerProviderFactory();

    public override DbCommand CreateCommand()
    {
      return new SqlCommand();
    }
  }

  public class SqlServerInfo : ServerInfo
  {
    public SqlServerInfo(string serverVersion, string serverEdition)
      : base(serverVersion, serverEdition)
    {
    }
  }

  public class SqlMonitor : DbMonitor
  {
    private static readonly SqlMonitor Monitor = new SqlMonitor();

    public static DbMonitor GetMonitor()
    {
      return Monitor;
    }

    public static void OnSQLExecuteSuccess(object sender, object connection)
    {
    }
  }
}
