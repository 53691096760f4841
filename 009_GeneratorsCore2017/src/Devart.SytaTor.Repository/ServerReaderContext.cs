using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Devart.SytaTor.Repository
{
  public class ServerReaderContext : IServerReaderContext, IServerReaderInfo, IPropertiesCache
  {
    private readonly List<IServerReader> readers = new List<IServerReader>();
    private readonly List<IDbObjectModel> models = new List<IDbObjectModel>();
    private readonly Dictionary<DbObjectType, IDbObjectModel> rootModels = new Dictionary<DbObjectType, IDbObjectModel>();
    private readonly Dictionary<string, IDictionary<DbObjectType, IDescribeModelCollection>> collections = new Dictionary<string, IDictionary<DbObjectType, IDescribeModelCollection>>();
    private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

    public ServerReaderContext(IDbObjectModel parent, string defaultDatabase, IServerInformation serverInfo, ISchemaObjectNameConverter nameConverter, ITypeHelper typeHelper)
    {
      Parent = parent;
      DefaultDatabase = defaultDatabase;
      ServerInfo = serverInfo;
      NameConverter = nameConverter;
      TypeHelper = typeHelper;
    }

    public IDbObjectModel Parent { get; private set; }

    public string DefaultDatabase { get; private set; }

    public IServerInformation ServerInfo { get; private set; }

    public ISchemaObjectNameConverter NameConverter { get; private set; }

    public ITypeHelper TypeHelper { get; private set; }

    public IServerReaderInfo Info
    {
      get { return this; }
    }

    public IPropertiesCache PropertiesCache
    {
      get { return this; }
    }

    public IList<IDbObjectModel> Models
    {
      get { return models.AsReadOnly(); }
    }

    IDbObjectModel IServerReaderInfo.Model
    {
      get { return Parent; }
    }

    public IList<IDbObjectModel> Read(IServerReaderProvider provider, IDataConnectionSupport connectionSupport, IDbConnection connection)
    {
      provider.PrepareReaders(connectionSupport, this);
      provider.FillReaders(this);
      foreach (IServerReader reader in OrderByDependencies())
      {
        reader.Context = this;
        reader.BeforeFetch();
        string query = reader.GetQuery(GetDatabaseName());
        if (!string.IsNullOrEmpty(query))
        {
          using (IDbCommand command = connection.CreateCommand())
          {
            command.CommandText = query;
            using (IDataReader dataReader = command.ExecuteReader())
            {
              while (dataReader.Read())
                reader.Read(dataReader);
            }
          }
        }
        reader.AfterFetch();
      }
      return Models;
    }

    public void AddReader(IServerReader reader)
    {
      readers.Add(reader);
    }

    public void AddModel(IDbObjectModel model)
    {
      if (!models.Contains(model))
        models.Add(model);
    }

    public void SetRootModel(IDbObjectModel model)
    {
      rootModels[model.Type] = model;
    }

    public IDbObjectModel GetRootModel(DbObjectType type)
    {
      IDbObjectModel model;
      return rootModels.TryGetValue(type, out model) ? model : null;
    }

    public IDescribeModelCollection GetCollection(IServerReader reader, DbObjectType type)
    {
      foreach (string name in reader.DependsOn)
      {
        IDictionary<DbObjectType, IDescribeModelCollection> readerCollections;
        IDescribeModelCollection collection;
        if (collections.TryGetValue(name, out readerCollections) && readerCollections.TryGetValue(type, out collection))
          return collection;
      }
      ListModelCollection result = new ListModelCollection();
      foreach (IDbObjectModel model in models.Where(m => m.Type == type))
        result.Add(model);
      return result;
    }

    public void SetCollection(IServerReader reader, IDictionary<DbObjectType, IDescribeModelCollection> readerCollections)
    {
      collections[reader.Name] = readerCollections;
    }

    public string GetDatabaseName()
    {
      IDbObjectModel database = GetRootModel(DbObjectType.Database);
      return database != null ? database.Name : DefaultDatabase;
    }

    string IPropertiesCache.GetCachedString(string value)
    {
      if (value == null)
        return null;
      string cached;
      if (!strings.TryGetValue(value, out cached))
        strings[value] = cached = value;
      return cached;
    }

    private IEnumerable<IServerReader> OrderByDependencies()
    {
      List<IServerReader> ordered = new List<IServerReader>();
      List<IServerReader> pending = new List<IServerReader>(readers);
      while (pending.Count > 0)
      {
        IServerReader next = pending.FirstOrDefault(r => r.DependsOn.All(d => ordered.Any(o => o.Name == d) || pending.All(p => p.Name != d)));
        if (next == null)
          throw new InvalidOperationException("The server readers depend on each other in a circle.");
        pending.Remove(next);
        ordered.Add(next);
      }
      return ordered;
    }
  }
}
