using System;
using System.Collections.Generic;
using System.Linq;
using DataGeneration.Support;
using Devart.Data.MySql;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.MySql;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjects.MySql
{
  public class MySqlDbObjectManager : DbObjectManager
  {
    public MySqlDbObjectManager(IDataConnectionSupport connectionSupport)
      : base(connectionSupport)
    {
    }

    public override IList<DbTable> GetTables(string databaseName)
    {
      using (MySqlConnection connection = new MySqlConnection(ConnectionSupport.ConnectionString))
      {
        connection.Open();
        ColumnReaderProvider provider = new ColumnReaderProvider();
        IServerInformation serverInfo = ConnectionSupport.ServerInformation ?? new MySqlServerInformation(connection.ServerVersion);
        ServerReaderContext context = new ServerReaderContext(provider.GetServerModel(null), databaseName, serverInfo, new MySqlSchemaObjectNameConverter(), new MySqlTypeHelper());
        IList<IDbObjectModel> models = context.Read(provider, ConnectionSupport, connection);

        Dictionary<string, MySqlTable> tables = new Dictionary<string, MySqlTable>(StringComparer.OrdinalIgnoreCase);
        foreach (MySqlTableModel model in models.OfType<MySqlTableModel>())
        {
          MySqlTable table = new MySqlTable { Name = model.Name, FullName = model.FullName, DatabaseName = databaseName, ConnectionSupport = ConnectionSupport, CanTruncate = true };
          foreach (MySqlColumnModel columnModel in models.OfType<MySqlColumnModel>().Where(c => c.ParentUID == model.UID))
            table.Columns.Add(CreateColumn(table, columnModel));
          tables.Add(model.Name, table);
        }

        ReadCollations(connection, databaseName, tables);
        ReadIndexes(connection, databaseName, tables);
        ReadTriggers(connection, databaseName, tables);
        ReadForeignKeys(connection, databaseName, tables);
        return tables.Values.Cast<DbTable>().ToList();
      }
    }

    private DbColumn CreateColumn(MySqlTable table, MySqlColumnModel model)
    {
      MySqlDataTypeModel type = model.DataType != null ? model.DataType.Object as MySqlDataTypeModel : null;
      DbDataType dataType = new DbDataType();
      if (type != null)
      {
        dataType.Name = type.Name;
        dataType.Length = type.Length ?? 0;
        dataType.Precision = type.Precision;
        dataType.Scale = type.Scale;
        dataType.IsUnsigned = type.IsUnsigned;
        dataType.IsBinary = type.IsBinary;
        dataType.Values = type.EnumValues;
      }
      return new DbColumn { Name = model.Name, DataType = dataType, Nullable = model.Nullable, IsAutoIncrement = model.IsAutoIncrement, DefaultValue = model.DefaultValue, ConnectionSupport = ConnectionSupport };
    }

    private static DbColumn FindColumn(Dictionary<string, MySqlTable> tables, string tableName, string columnName)
    {
      MySqlTable table;
      if (!tables.TryGetValue(tableName, out table))
        return null;
      return table.Columns.Cast<DbColumn>().FirstOrDefault(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase));
    }

    private static void Query(MySqlConnection connection, string sql, string databaseName, Action<MySqlDataReader> read)
    {
      using (MySqlCommand command = new MySqlCommand(sql.Replace("@db", "'" + databaseName.Replace("'", "''") + "'"), connection))
      using (MySqlDataReader reader = command.ExecuteReader())
      {
        while (reader.Read())
          read(reader);
      }
    }

    private static void ReadCollations(MySqlConnection connection, string databaseName, Dictionary<string, MySqlTable> tables)
    {
      Query(connection, "SELECT TABLE_NAME, COLUMN_NAME, COLLATION_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @db AND COLLATION_NAME IS NOT NULL", databaseName, reader =>
      {
        DbColumn column = FindColumn(tables, reader.GetString(0), reader.GetString(1));
        if (column != null)
          column.Collation = reader.GetString(2);
      });
    }

    private void ReadIndexes(MySqlConnection connection, string databaseName, Dictionary<string, MySqlTable> tables)
    {
      Dictionary<string, DbIndex> indexes = new Dictionary<string, DbIndex>(StringComparer.OrdinalIgnoreCase);
      Query(connection, "SELECT TABLE_NAME, INDEX_NAME, NON_UNIQUE, COLUMN_NAME FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = @db ORDER BY TABLE_NAME, INDEX_NAME, SEQ_IN_INDEX", databaseName, reader =>
      {
        string tableName = reader.GetString(0);
        string indexName = reader.GetString(1);
        MySqlTable table;
        if (!tables.TryGetValue(tableName, out table))
          return;
        DbIndex index;
        if (!indexes.TryGetValue(tableName + "." + indexName, out index))
        {
          bool unique = Convert.ToInt64(reader.GetValue(2)) == 0;
          if (indexName == "PRIMARY")
          {
            index = new MySqlUniqueKey { Name = indexName, Unique = true, ConnectionSupport = ConnectionSupport };
            table.Constraints.Add(index);
          }
          else
          {
            index = new MySqlIndex { Name = indexName, Unique = unique, ConnectionSupport = ConnectionSupport };
            table.Indexes.Add(index);
          }
          indexes.Add(tableName + "." + indexName, index);
        }
        DbColumn column = FindColumn(tables, tableName, reader.GetString(3));
        if (column != null)
          index.Columns.Add(column);
      });
    }

    private void ReadTriggers(MySqlConnection connection, string databaseName, Dictionary<string, MySqlTable> tables)
    {
      Query(connection, "SELECT EVENT_OBJECT_TABLE, TRIGGER_NAME, EVENT_MANIPULATION FROM information_schema.TRIGGERS WHERE EVENT_OBJECT_SCHEMA = @db", databaseName, reader =>
      {
        MySqlTable table;
        if (tables.TryGetValue(reader.GetString(0), out table))
          table.Triggers.Add(new MySqlTrigger { Name = reader.GetString(1), Event = reader.GetString(2), ConnectionSupport = ConnectionSupport });
      });
    }

    private void ReadForeignKeys(MySqlConnection connection, string databaseName, Dictionary<string, MySqlTable> tables)
    {
      Dictionary<string, DbForeignKey> keys = new Dictionary<string, DbForeignKey>(StringComparer.OrdinalIgnoreCase);
      Query(connection, "SELECT TABLE_NAME, CONSTRAINT_NAME, COLUMN_NAME, REFERENCED_TABLE_SCHEMA, REFERENCED_TABLE_NAME, REFERENCED_COLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE WHERE TABLE_SCHEMA = @db AND REFERENCED_TABLE_NAME IS NOT NULL ORDER BY TABLE_NAME, CONSTRAINT_NAME, ORDINAL_POSITION", databaseName, reader =>
      {
        MySqlTable table;
        if (!tables.TryGetValue(reader.GetString(0), out table))
          return;
        DbForeignKey key;
        if (!keys.TryGetValue(reader.GetString(0) + "." + reader.GetString(1), out key))
        {
          key = new DbForeignKey { Name = reader.GetString(1), ReferencedDatabaseName = reader.GetString(3), ReferencedTableName = reader.GetString(4), ConnectionSupport = ConnectionSupport };
          table.Constraints.Add(key);
          keys.Add(reader.GetString(0) + "." + reader.GetString(1), key);
        }
        key.Columns.Add(reader.GetString(2));
        key.ReferencedColumns.Add(reader.GetString(5));
      });
    }
  }
}
