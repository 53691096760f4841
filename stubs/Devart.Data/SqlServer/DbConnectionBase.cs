// Stand-in for Devart.Common.DbConnectionBase of Devart.Data (the maker's dotConnect core): the provider-neutral
// connection: options parsed by the provider, the physical connection taken from the provider's pool, state events,
// transaction state notifications and local failover (the ConnectionLost event decides whether to retry).
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using ProviderCore;

namespace Devart.Common
{
  public abstract class DbConnectionBase : DbConnection, Devart.Data.IDbConnectionExtension
  {
    private static readonly object EventConnectionLost = new object();
    private readonly ProviderBase provider;
    private readonly ConnectionManager connectionManager;
    private string connectionString = string.Empty;
    private DbConnectionCore internalConnection;
    private ServerInfo serverInfo;
    private ConnectionState state;

    protected DbConnectionBase(ProviderBase provider)
    {
      this.provider = provider;
      connectionManager = new ConnectionManager(this);
    }

    protected DbConnectionBase(DbConnectionBase source)
      : this(source.provider)
    {
      ConnectionString = source.ConnectionString;
      LocalFailover = source.LocalFailover;
      Name = source.Name;
      Owner = source.Owner;
    }

    protected internal ConnectionStringBase ProviderConnectionOptions { get; set; }

    public override string ConnectionString
    {
      get { return connectionString; }
      set
      {
        if (state != ConnectionState.Closed)
          throw new InvalidOperationException("The connection string can be changed only on a closed connection.");
        ProviderConnectionOptions = string.IsNullOrEmpty(value) ? null : provider.GetOptions(value, ProviderConnectionOptions);
        connectionString = value ?? string.Empty;
      }
    }

    public override ConnectionState State
    {
      get { return state; }
    }

    protected ConnectionState ConnectionStateInternal
    {
      get { return state; }
      set
      {
        if (value == ConnectionState.Open)
          Open();
        else if (value == ConnectionState.Closed)
          Close();
      }
    }

    public override string DataSource
    {
      get { return DataSourceInternal; }
    }

    public override string Database
    {
      get { return DatabaseInternal; }
    }

    public override int ConnectionTimeout
    {
      get { return ConnectionTimeoutInternal; }
    }

    protected abstract string DataSourceInternal { get; set; }

    protected abstract string DatabaseInternal { get; set; }

    protected virtual int ConnectionTimeoutInternal
    {
      get { return 15; }
    }

    public bool LocalFailover { get; set; }

    public string Name { get; set; }

    public object Owner { get; set; }

    public ServerInfo ServerInfo
    {
      get { return serverInfo ?? (serverInfo = internalConnection == null ? null : provider.GetServerInfo(internalConnection)); }
    }

    public event ConnectionLostEventHandler ConnectionLost
    {
      add { Events.AddHandler(EventConnectionLost, value); }
      remove { Events.RemoveHandler(EventConnectionLost, value); }
    }

    public override void Open()
    {
      if (state == ConnectionState.Open)
        throw new InvalidOperationException("The connection is already open.");
      if (ProviderConnectionOptions == null)
        throw new InvalidOperationException("The ConnectionString property has not been initialized.");
      state = ConnectionState.Connecting;
      try
      {
        serverInfo = null;
        internalConnection = provider.Open(ProviderConnectionOptions, this);
      }
      catch
      {
        internalConnection = null;
        state = ConnectionState.Closed;
        throw;
      }
      state = ConnectionState.Open;
      OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
    }

    public override void Close()
    {
      if (state == ConnectionState.Closed)
        return;
      if (InTransaction())
      {
        OnTransactionStateChanging(TransactionAction.Rollback);
        OnTransactionStateChanged(TransactionAction.Rollback);
      }
      DbConnectionCore connection = internalConnection;
      internalConnection = null;
      state = ConnectionState.Closed;
      if (connection != null)
        provider.Release(connection);
      OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
    }

    protected override DbCommand CreateDbCommand()
    {
      DbCommand command = provider.SysDbProviderFactory.CreateCommand();
      command.Connection = this;
      return command;
    }

    public DbConnectionCore GetInternalConnection()
    {
      return internalConnection;
    }

    public ConnectionManager GetConnectionManager()
    {
      return connectionManager;
    }

    protected virtual void OnTransactionStateChanging(TransactionAction action)
    {
    }

    protected virtual void OnTransactionStateChanged(TransactionAction action)
    {
    }

    protected void Transaction_StateChanging(object sender, EventArgs e)
    {
      OnTransactionStateChanging(TransactionAction.Commit);
    }

    protected void Transaction_StateChanged(object sender, EventArgs e)
    {
      OnTransactionStateChanged(TransactionAction.Commit);
    }

    protected void DoConnectionErrorEvent(object sender, int errorCode, Exception exception)
    {
      if (IsConnectionLostError(exception) && state == ConnectionState.Open)
        Close();
    }

    protected virtual void Reconnect()
    {
      Close();
      Open();
    }

    protected virtual void DoErrorEvent(Exception exception)
    {
    }

    protected virtual bool IsConnectionLostError(Exception exception)
    {
      return false;
    }

    protected internal virtual bool InTransaction()
    {
      return false;
    }

    internal RetryMode OnConnectionLost(ConnectionLostCause cause, RetryMode retryMode, Exception exception)
    {
      DoErrorEvent(exception);
      if (!LocalFailover || !IsConnectionLostError(exception) || InTransaction())
        return RetryMode.Exit;
      ConnectionLostEventArgs args = new ConnectionLostEventArgs(cause, retryMode, exception);
      ConnectionLostEventHandler handler = (ConnectionLostEventHandler)Events[EventConnectionLost];
      if (handler != null)
        handler(this, args);
      if (args.RetryMode != RetryMode.Exit)
        Reconnect();
      return args.RetryMode;
    }
  }

  public class ConnectionManager
  {
    private readonly DbConnectionBase connection;
    private int useCount;

    internal ConnectionManager(DbConnectionBase connection)
    {
      this.connection = connection;
    }

    public bool InUse
    {
      get { return useCount > 0; }
    }

    public IDisposable StartUse()
    {
      return StartUse(false);
    }

    public IDisposable StartUse(bool transaction)
    {
      useCount++;
      return new Use(this);
    }

    public RetryMode DoLocalFailoverEvent(DbConnectionBase sender, ConnectionLostCause cause, RetryMode retryMode, Exception exception)
    {
      return connection.OnConnectionLost(cause, retryMode, exception);
    }

    private class Use : IDisposable
    {
      private ConnectionManager manager;

      public Use(ConnectionManager manager)
      {
        this.manager = manager;
      }

      public void Dispose()
      {
        if (manager != null)
          manager.useCount--;
        manager = null;
      }
    }
  }
}
