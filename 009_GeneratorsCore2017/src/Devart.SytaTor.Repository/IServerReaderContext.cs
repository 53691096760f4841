using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public interface IServerReaderContext
  {
    IDbObjectModel Parent { get; }

    string DefaultDatabase { get; }

    IServerInformation ServerInfo { get; }

    IServerReaderInfo Info { get; }

    ISchemaObjectNameConverter NameConverter { get; }

    ITypeHelper TypeHelper { get; }

    IPropertiesCache PropertiesCache { get; }

    void AddReader(IServerReader reader);

    void AddModel(IDbObjectModel model);

    void SetRootModel(IDbObjectModel model);

    IDbObjectModel GetRootModel(DbObjectType type);

    IDescribeModelCollection GetCollection(IServerReader reader, DbObjectType type);

    void SetCollection(IServerReader reader, IDictionary<DbObjectType, IDescribeModelCollection> collections);

    string GetDatabaseName();
  }
}
