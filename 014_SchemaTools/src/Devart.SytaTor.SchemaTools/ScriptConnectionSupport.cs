using System;
using System.Data.Common;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class ScriptConnectionSupport : IDataConnectionSupport, IDataConnectionModel, IDisposable
  {
    private readonly Restore restore;
    private DbConnection connection;

    public ScriptConnectionSupport(Guid provider, string connectionString, Restore restore)
    {
      Provider = provider;
      ConnectionString = connectionString;
      this.restore = restore;
      restore.Provider = provider;
    }

    public IDataConnection DataConnection
    {
      get { return null; }
    }

    public Guid Provider { get; private set; }

    public IDataConnectionModel DataConnectionModel
    {
      get { return this; }
    }

    public string ServerIdentity
    {
      get { return string.Empty; }
    }

    public DataConnectionFactory Factory
    {
      get { return new DataConnectionFactory(Provider); }
    }

    public string ConnectionString { get; set; }

    public IServerInformation ServerInformation { get; private set; }

    public SchemaType SchemaType { get; set; }

    public bool IsOpen
    {
      get { return connection != null && connection.State == System.Data.ConnectionState.Open; }
    }

    public DbConnection Connection
    {
      get { return connection; }
    }

    public void Open()
    {
      connection = restore.CreateConnection(ConnectionString);
      connection.Open();
      IIocContainer container = ServiceManager.GetContainer(Provider);
      if (container != null && container.IsRegistered<IServerInformation>())
        ServerInformation = (IServerInformation)container.Resolve(typeof(IServerInformation), new object[] { connection.ServerVersion, false });
      else
        ServerInformation = new ScriptServerInformation(connection.ServerVersion, restore.IsAzure(connection));
    }

    public string Database
    {
      get
      {
        return connection.Database;
      }
    }

    public object GetProperty(string propertyName, params object[] args)
    {
      return DataConnectionQueries.GetProperty(connection, propertyName);
    }

    public object DbObjectManager
    {
      get { return ServiceManager.GetContainer(Provider).Resolve<Devart.SytaTor.DbObjects.IDbObjectCache>().GetManager(this); }
    }

    public void Dispose()
    {
      connection?.Dispose();
    }

    private class ScriptServerInformation : IServerInformation
    {
      private readonly bool isAzure;

      public ScriptServerInformation(string version, bool isAzure)
      {
        this.isAzure = isAzure;
        Read(version);
      }

      public void Refresh(Devart.Data.IDbConnectionExtension connection)
      {
        Read(((System.Data.Common.DbConnection)connection).ServerVersion);
      }

      private void Read(string version)
      {
        Version parsed;
        if (Version.TryParse(version, out parsed))
          ServerVersionNumber = parsed.Major * 1000000 + parsed.Minor * 10000 + Math.Max(parsed.Build, 0);
      }

      public int ServerVersionNumber { get; private set; }

      public bool IsPropertySupported(string propertyName)
      {
        return propertyName == "IsSqlAzure";
      }

      public object GetProperty(string propertyName)
      {
        return propertyName == "IsSqlAzure" ? (object)isAzure : null;
      }

      public void SetProperty(string propertyName, object value)
      {
        throw new NotSupportedException();
      }
    }
  }
}
