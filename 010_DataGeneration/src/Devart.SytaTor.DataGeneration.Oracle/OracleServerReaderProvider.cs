using Devart.SytaTor.DataGeneration.Oracle.Readers;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Repository;
using yrJN;

namespace Devart.SytaTor.DataGeneration.Oracle
{
  internal class OracleServerReaderProvider : IServerReaderProvider
  {
    public void PrepareReaders(IDataConnectionSupport connection, IServerReaderContext context)
    {
      context.SetRootModel(context.Parent);
      context.AddModel(context.Parent);
    }

    public void FillReaders(IServerReaderContext context)
    {
      var schemas = new OracleSchemasLoader();
      var tables = new OracleTablesLoader();
      tables.AddDependency(schemas.Name);
      var views = new OracleViewsLoader();
      views.AddDependency(schemas.Name);
      var materializedViews = new MaterializedViewsReader();
      materializedViews.AddDependency(schemas.Name);
      var tableColumns = new TableColumnsReader();
      tableColumns.AddDependency(tables.Name);
      var viewColumns = new ViewColumnsReader();
      viewColumns.AddDependency(views.Name);
      var materializedViewColumns = new MaterializedViewColumnsReader();
      materializedViewColumns.AddDependency(materializedViews.Name);
      if (((IServerLocation)context.Parent.Location).Connection.DataConnection != null)
        context.AddReader(new OracleServerLoader());
      context.AddReader(schemas);
      context.AddReader(tables);
      context.AddReader(views);
      context.AddReader(materializedViews);
      context.AddReader(tableColumns);
      context.AddReader(viewColumns);
      context.AddReader(materializedViewColumns);
    }

    public IDbObjectModel GetServerModel(ILocation location)
    {
      return new OracleServerModel(location);
    }
  }
}
