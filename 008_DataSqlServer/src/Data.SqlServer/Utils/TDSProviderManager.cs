/*
 * Supplies the SQL Server specifics to the shared provider base: it creates provider connections,
 * parses connection strings into SqlServerConnectionStringBuilder, and derives pooling options and
 * server info. SqlConnection uses the static Instance for construction and for pool clearing.
 */
using System.Data.Common;
using Devart.Common;
using Devart.Data.SqlServer;

namespace ProviderCore
{
  internal class SqlProviderManager : ProviderBase
  {
    /// <summary>
    /// A single shared manager; SqlConnection's public constructor and its pool methods go through
    /// it.
    /// </summary>
    public static SqlProviderManager Instance = new SqlProviderManager();

    protected override DbConnectionCore CreateConnection(ConnectionStringBase options, object poolGroupProviderInfo, DbConnectionBase owner)
    {
      return new ProviderConnection(options);
    }

    protected override ConnectionStringBase CreateConnectionOptions(string connectionString, ConnectionStringBase previousOptions)
    {
      // Parses the string fresh each time; previousOptions is not used.
      return new SqlServerConnectionStringBuilder(connectionString);
    }
    
    protected override PoolingOptions CreatePoolingOptions(ConnectionStringBase options)
    {
      SqlServerConnectionStringBuilder synOptions = (SqlServerConnectionStringBuilder)options;
      
      // Returns null when Pooling is off. Otherwise the options are built from min and max pool
      // size, connection timeout and connection lifetime.
      if (((synOptions.Pooling)))
        return new PoolingOptions(false, synOptions.GetMinPoolSize(), synOptions.GetMaxPoolSize(), synOptions.GetConnectionTimeout(), synOptions.GetConnectionLifetime(), false, true);
      return null;
    }

    protected override ServerInfo CreateServerInfo(DbConnectionCore dbConnection)
    {
      string serverVersion = dbConnection.ServerVersion;
      string serverEdition = dbConnection.GetServerEdition();
      // Server info combines the connection's version string with its edition.
      return new SqlServerInfo(serverVersion, serverEdition);
    }

    protected internal override bool IsPoolingEnabled(DbConnectionCore connection)
    {
      return base.IsPoolingEnabled(connection);
    }

    public override DbProviderFactory SysDbProviderFactory
    {
      get
      {
        return SqlServerProviderFactory.Instance;
      }
    }

    #region Monitor Creation

    internal override DbMonitor SysDbMonitor
    {
      get
      {
        return SqlMonitor.GetMonitor();
      }
    }
    #endregion
  }
}
