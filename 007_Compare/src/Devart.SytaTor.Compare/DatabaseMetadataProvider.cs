using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using DbColumn = Devart.SytaTor.DbObjects.DbColumn;

namespace Devart.SytaTor.Compare
{
  public class DatabaseMetadataProvider : IDatabaseMetadataProvider
  {
    public DatabaseMetadataProvider()
    {
    }

    public DatabaseMetadataProvider(IDataConnectionSupport connectionSupport, string schemaName)
    {
      ConnectionSupport = connectionSupport;
      SchemaName = schemaName;
    }

    public DatabaseMetadataProvider(string schemaName, IDataConnectionSupport connectionSupport)
      : this(connectionSupport, schemaName)
    {
    }

    public StorageTypes Type
    {
      get { return StorageTypes.Database; }
    }

    public string SchemaName { get; set; }

    public IDataConnectionSupport ConnectionSupport { get; set; }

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

    public IEnumerable<object[]> ReadRows(string table, IList<string> columns, string filter = null)
    {
      using (DbConnection connection = CreateConnection())
      using (DbCommand command = connection.CreateCommand())
      {
        command.CommandText = "SELECT " + string.Join(", ", columns.Select(QuoteName)) + " FROM " + QuoteName(table);
        if (!string.IsNullOrEmpty(filter))
          command.CommandText += " WHERE " + filter;
        using (DbDataReader reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            yield return row;
          }
        }
      }
    }

    public string GetColumnScript(DbColumn column)
    {
      return QuoteName(column.Name) + " " + SchemaComparison.GetColumnDefinition(column);
    }

    public string GetCreateTableScript(DbTable table, string name)
    {
      List<string> lines = table.Columns.Cast<DbColumn>().Select(GetColumnScript).ToList();
      IList<string> key = SchemaComparison.GetPrimaryKey(table);
      if (key.Count > 0)
        lines.Add("PRIMARY KEY (" + string.Join(", ", key.Select(QuoteName)) + ")");
      return "CREATE TABLE " + name + " (\n  " + string.Join(",\n  ", lines) + "\n)";
    }
  }
}
