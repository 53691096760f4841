using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.Data.Oracle;
using Devart.SytaTor.DataGeneration.Oracle;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Oracle;

namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleDbObjectManager : DbObjectManager
  {
    public OracleDbObjectManager(IDataConnectionSupport connectionSupport)
      : base(connectionSupport)
    {
    }

    public override IList<DbTable> GetTables(string databaseName)
    {
      using (OracleConnection connection = new OracleConnection(ConnectionSupport.ConnectionString))
      {
        connection.Open();
        OracleServerReaderProvider provider = new OracleServerReaderProvider();
        IServerInformation serverInfo = ConnectionSupport.ServerInformation ?? new OracleServerInformation(connection.ServerVersion, false);
        ServerReaderContext context = new ServerReaderContext(provider.GetServerModel(new ServerLocation(ConnectionSupport)), databaseName, serverInfo, new OracleSchemaObjectNameConverter(), new OracleTypeHelper());
        IList<IDbObjectModel> models = context.Read(provider, ConnectionSupport, connection);

        List<DbTable> tables = new List<DbTable>();
        foreach (OracleTableModel model in models.OfType<OracleTableModel>().Where(t => ((IDbObjectModel)t.Parent.Object).Name == databaseName))
        {
          OracleTable table = new OracleTable { Name = model.Name, FullName = model.FullName, DatabaseName = databaseName, ConnectionSupport = ConnectionSupport, CanTruncate = true };
          foreach (OracleColumnModel columnModel in models.OfType<OracleColumnModel>().Where(c => c.ParentUID == model.UID))
            table.Columns.Add(CreateColumn(columnModel));
          tables.Add(table);
        }
        ReadIndexes(connection, databaseName, tables);
        ReadTriggers(connection, databaseName, tables);
        ReadForeignKeys(connection, databaseName, tables);
        return tables;
      }
    }

    private static void Query(OracleConnection connection, string sql, string databaseName, Action<IDataReader> read)
    {
      using (OracleCommand command = new OracleCommand(sql.Replace(":owner", "'" + databaseName.Replace("'", "''") + "'"), connection))
      using (IDataReader reader = command.ExecuteReader())
      {
        while (reader.Read())
          read(reader);
      }
    }

    private void ReadIndexes(OracleConnection connection, string databaseName, List<DbTable> tables)
    {
      Dictionary<string, OracleIndex> indexes = new Dictionary<string, OracleIndex>();
      Query(connection, "SELECT c.table_name, c.index_name, i.uniqueness, c.column_name FROM all_ind_columns c JOIN all_indexes i ON i.owner = c.index_owner AND i.index_name = c.index_name WHERE c.table_owner = :owner ORDER BY c.table_name, c.index_name, c.column_position", databaseName, reader =>
      {
        DbTable table = tables.FirstOrDefault(t => t.Name == reader.GetString(0));
        if (table == null)
          return;
        OracleIndex index;
        if (!indexes.TryGetValue(table.Name + "." + reader.GetString(1), out index))
        {
          index = new OracleIndex { Name = reader.GetString(1), Unique = reader.GetString(2) == "UNIQUE", ConnectionSupport = ConnectionSupport };
          table.Indexes.Add(index);
          indexes.Add(table.Name + "." + index.Name, index);
        }
        DbColumn column = table.Columns.Cast<DbColumn>().FirstOrDefault(c => c.Name == reader.GetString(3));
        if (column != null)
          index.Columns.Add(column);
      });
    }

    private void ReadTriggers(OracleConnection connection, string databaseName, List<DbTable> tables)
    {
      Query(connection, "SELECT table_name, trigger_name, triggering_event FROM all_triggers WHERE table_owner = :owner", databaseName, reader =>
      {
        DbTable table = tables.FirstOrDefault(t => t.Name == reader.GetString(0));
        if (table != null)
          table.Triggers.Add(new OracleTrigger { Name = reader.GetString(1), Event = reader.GetString(2), ConnectionSupport = ConnectionSupport });
      });
    }

    private void ReadForeignKeys(OracleConnection connection, string databaseName, List<DbTable> tables)
    {
      Dictionary<string, DbForeignKey> keys = new Dictionary<string, DbForeignKey>();
      Query(connection, "SELECT c.table_name, c.constraint_name, cc.column_name, r.owner, r.table_name, rc.column_name FROM all_constraints c JOIN all_cons_columns cc ON cc.owner = c.owner AND cc.constraint_name = c.constraint_name JOIN all_constraints r ON r.owner = c.r_owner AND r.constraint_name = c.r_constraint_name JOIN all_cons_columns rc ON rc.owner = r.owner AND rc.constraint_name = r.constraint_name AND rc.position = cc.position WHERE c.constraint_type = 'R' AND c.owner = :owner ORDER BY c.table_name, c.constraint_name, cc.position", databaseName, reader =>
      {
        DbTable table = tables.FirstOrDefault(t => t.Name == reader.GetString(0));
        if (table == null)
          return;
        DbForeignKey key;
        if (!keys.TryGetValue(table.Name + "." + reader.GetString(1), out key))
        {
          key = new OracleForeignKey { Name = reader.GetString(1), ReferencedDatabaseName = reader.GetString(3), ReferencedTableName = reader.GetString(4), ConnectionSupport = ConnectionSupport };
          table.Constraints.Add(key);
          keys.Add(table.Name + "." + key.Name, key);
        }
        key.Columns.Add(reader.GetString(2));
        key.ReferencedColumns.Add(reader.GetString(5));
      });
    }

    private DbColumn CreateColumn(OracleColumnModel model)
    {
      OracleDataTypeModel type = model.DataType != null ? model.DataType.Object as OracleDataTypeModel : null;
      OracleColumnType dataType = new OracleColumnType(type != null ? type.Name : null);
      if (type != null)
      {
        dataType.Length = type.Length ?? 0;
        dataType.Precision = type.Precision;
        dataType.Scale = type.Scale;
      }
      return new OracleColumn { Name = model.Name, DataType = dataType, Nullable = model.Nullable, ConnectionSupport = ConnectionSupport };
    }
  }
}
