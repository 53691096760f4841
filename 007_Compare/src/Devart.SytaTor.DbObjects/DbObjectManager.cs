using System.Collections;
using System.Collections.Generic;
using System.Data;
using Devart.Shell;
using Devart.SytaTor.DbObjects.Oracle;

namespace Devart.SytaTor.DbObjects
{
  public abstract class DbObjectManager
  {
    protected DbObjectManager(IDataConnectionSupport connectionSupport)
    {
      ConnectionSupport = connectionSupport;
    }

    public IDataConnectionSupport ConnectionSupport { get; private set; }

    public abstract IList<DbTable> GetTables(string databaseName);

    public IList CreateChildren(IDbCommand command, IContainerObject parent, bool refresh, SchemaType schemaType, IAsyncOperation operation)
    {
      ArrayList children = new ArrayList();
      DbObjectCollection collection = parent as DbObjectCollection;
      if (parent == null)
      {
        foreach (string name in ConnectionSupport.GetDatabaseNames(refresh))
        {
          if (schemaType != SchemaType.None || name == ConnectionSupport.Database)
            children.Add(new OracleSchema { Name = name, Owner = name, ConnectionSupport = ConnectionSupport });
        }
      }
      else if (collection != null)
      {
        foreach (DbTable table in GetTables(collection.Owner.Name))
        {
          if (table.Owner == null)
            table.Owner = collection.Owner.Name;
          children.Add(table);
        }
      }
      else
        children.Add(new DbObjectCollection(GlossaryRes.Tables, parent));
      return children;
    }
  }
}
