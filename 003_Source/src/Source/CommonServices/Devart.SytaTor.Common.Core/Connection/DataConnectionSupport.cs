using System;
using System.Data;
using System.Data.Common;
using Devart.Shell;

namespace Devart.SytaTor
{
  public class DataConnectionSupport : IDataConnectionSupport, IDataConnectionModel
  {
    private DbConnection connection;
    private IServerInformation serverInformation;
    private IDbConnection freeConnection;

    public DataConnectionSupport(Guid provider, string connectionString)
    {
      Provider = provider;
      ConnectionString = connectionString;
    }

    public IDataConnection DataConnection { get; set; }

    public Guid Provider { get; private set; }

    public DataConnectionFactory Factory
    {
      get { return new DataConnectionFactory(Provider); }
    }

    public IServerInformation ServerInformation
    {
      get
      {
        IIocContainer container = ServiceManager.GetContainer(Provider);
        if (serverInformation == null && container != null && container.IsRegistered<IServerInformation>())
        {
          Open();
          serverInformation = (IServerInformation)container.Resolve(typeof(IServerInformation), new object[] { connection.ServerVersion, false });
        }
        return serverInformation;
      }
    }

    public string ConnectionString { get; set; }

    public IDataConnectionModel DataConnectionModel
    {
      get { return this; }
    }

    public string ServerIdentity
    {
      get
      {
        DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
        object host;
        return builder.TryGetValue("Host", out host) || builder.TryGetValue("Server", out host) || builder.TryGetValue("Data Source", out host) ? Convert.ToString(host) : string.Empty;
      }
    }

    public SchemaType SchemaType { get; set; }

    public bool IsOpen
    {
      get { return connection != null && connection.State == ConnectionState.Open; }
    }

    public event EventHandler StateChange;

    private DbConnection CreateConnection()
    {
      DbConnection result = ServiceManager.GetContainer(Provider).Resolve<DbProviderFactory>().CreateConnection();
      result.ConnectionString = ConnectionString;
      return result;
    }

    public void Open()
    {
      if (IsOpen)
        return;
      connection?.Dispose();
      connection = CreateConnection();
      connection.StateChange += (sender, e) => StateChange?.Invoke(this, e);
      connection.Open();
    }

    public string Database
    {
      get
      {
        Open();
        return connection.Database;
      }
    }

    public object GetProperty(string propertyName, params object[] args)
    {
      Open();
      return DataConnectionQueries.GetProperty(connection, propertyName);
    }

    public object DbObjectManager
    {
      get { return ServiceManager.GetContainer(Provider).Resolve<Devart.SytaTor.DbObjects.IDbObjectCache>().GetManager(this); }
    }

    public void Close()
    {
      connection?.Close();
      freeConnection?.Dispose();
      freeConnection = null;
    }

    public IDbConnection LockIDbConnection(object owner)
    {
      IDbConnection result = freeConnection;
      freeConnection = null;
      if (result == null || result.State != ConnectionState.Open)
      {
        result?.Dispose();
        result = CreateConnection();
        result.Open();
      }
      return result;
    }

    public void UnlockIDbConnection(IDbConnection lockedConnection, bool close)
    {
      if (close || freeConnection != null || !IsOpen)
        lockedConnection.Dispose();
      else
        freeConnection = lockedConnection;
    }

    public bool IsFatalError(Exception exception)
    {
      return !IsOpen;
    }
  }
}
