using System.Collections.Generic;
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
        return tables;
      }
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
