using System.Collections.Generic;
using System.Data.Common;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DatabaseMetadataProvider : IMetadataProvider
  {
    public DatabaseMetadataProvider(IDataConnectionSupport connectionSupport, string schemaName)
    {
      ConnectionSupport = connectionSupport;
      SchemaName = schemaName;
    }

    public StorageTypes Type
    {
      get { return StorageTypes.Database; }
    }

    public string SchemaName { get; private set; }

    public IDataConnectionSupport ConnectionSupport { get; private set; }

    public bool IsValid
    {
      get { return ConnectionSupport != null && !string.IsNullOrEmpty(SchemaName); }
    }

    public bool IsOpen
    {
      get { return Tables != null; }
    }

    public IList<DbTable> Tables { get; private set; }

    public IIocContainer Container
    {
      get { return ServiceManager.GetContainer(ConnectionSupport.Provider); }
    }

    public void Open()
    {
      Tables = Container.Resolve<IDbObjectCache>().GetManager(ConnectionSupport).GetTables(SchemaName);
    }

    public DbConnection CreateConnection()
    {
      DbConnection connection = Container.Resolve<DbProviderFactory>().CreateConnection();
      connection.ConnectionString = ConnectionSupport.ConnectionString;
      connection.Open();
      connection.ChangeDatabase(SchemaName);
      return connection;
    }

    public string QuoteName(string name)
    {
      return Container.Resolve<ISchemaObjectNameConverter>().QuoteName(name);
    }
  }
}
