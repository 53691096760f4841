// Stand-in for Devart.Common.ProviderBase and DbConnectionCore of Devart.Data (the maker's dotConnect core): a provider
// creates the options, the physical connections and keeps closed ones in a pool per connection string.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ProviderCore;

namespace Devart.Common
{
  public abstract class DbConnectionCore : IDisposable
  {
    protected DbConnectionCore(ConnectionStringBase options)
    {
      Options = options;
      Created = DateTime.Now;
    }

    public ConnectionStringBase Options { get; private set; }

    public DateTime Created { get; private set; }

    public abstract string ServerVersion { get; }

    public virtual string GetServerEdition()
    {
      return string.Empty;
    }

    public abstract void Open();

    public abstract void ChangeDatabase(string databaseName);

    public abstract void Dispose();
  }

  public abstract class ProviderBase
  {
    private readonly Dictionary<string, List<DbConnectionCore>> pools = new Dictionary<string, List<DbConnectionCore>>();

    protected abstract DbConnectionCore CreateConnection(ConnectionStringBase options, object poolGroupProviderInfo, DbConnectionBase owner);

    protected abstract ConnectionStringBase CreateConnectionOptions(string connectionString, ConnectionStringBase previousOptions);

    protected abstract PoolingOptions CreatePoolingOptions(ConnectionStringBase options);

    protected abstract ServerInfo CreateServerInfo(DbConnectionCore dbConnection);

    public abstract DbProviderFactory SysDbProviderFactory { get; }

    internal virtual DbMonitor SysDbMonitor
    {
      get { return null; }
    }

    protected internal virtual bool IsPoolingEnabled(DbConnectionCore connection)
    {
      return CreatePoolingOptions(connection.Options) != null;
    }

    internal ConnectionStringBase GetOptions(string connectionString, ConnectionStringBase previousOptions)
    {
      return CreateConnectionOptions(connectionString, previousOptions);
    }

    internal ServerInfo GetServerInfo(DbConnectionCore connection)
    {
      return CreateServerInfo(connection);
    }

    internal DbConnectionCore Open(ConnectionStringBase options, DbConnectionBase owner)
    {
      lock (pools)
      {
        List<DbConnectionCore> pool;
        if (pools.TryGetValue(options.ToString(), out pool) && pool.Count > 0)
        {
          DbConnectionCore pooled = pool[pool.Count - 1];
          pool.RemoveAt(pool.Count - 1);
          return pooled;
        }
      }
      DbConnectionCore connection = CreateConnection(options, null, owner);
      try
      {
        connection.Open();
      }
      catch
      {
        connection.Dispose();
        throw;
      }
      return connection;
    }

    internal void Release(DbConnectionCore connection)
    {
      PoolingOptions pooling = CreatePoolingOptions(connection.Options);
      if (pooling == null || !IsPoolingEnabled(connection) || pooling.ConnectionLifetime > 0 && (DateTime.Now - connection.Created).TotalSeconds > pooling.ConnectionLifetime)
      {
        connection.Dispose();
        return;
      }
      lock (pools)
      {
        List<DbConnectionCore> pool;
        if (!pools.TryGetValue(connection.Options.ToString(), out pool))
          pools[connection.Options.ToString()] = pool = new List<DbConnectionCore>();
        if (pool.Count < pooling.MaxPoolSize)
        {
          pool.Add(connection);
          return;
        }
      }
      connection.Dispose();
    }

    public void ClearAllPools()
    {
      List<DbConnectionCore> idle;
      lock (pools)
      {
        idle = pools.Values.SelectMany(p => p).ToList();
        pools.Clear();
      }
      idle.ForEach(c => c.Dispose());
    }

    public void ClearPool(DbConnectionBase connection)
    {
      Utils.CheckArgumentNull(connection, "connection");
      if (connection.ProviderConnectionOptions == null)
        return;
      List<DbConnectionCore> idle;
      lock (pools)
      {
        if (!pools.TryGetValue(connection.ProviderConnectionOptions.ToString(), out idle))
          return;
        pools.Remove(connection.ProviderConnectionOptions.ToString());
      }
      idle.ForEach(c => c.Dispose());
    }
  }
}
