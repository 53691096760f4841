using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.DbObjects
{
  public abstract class DbObjectManager : IDbObjectManager
  {
    protected DbObjectManager(IDataConnectionSupport connectionSupport)
    {
      ConnectionSupport = connectionSupport;
    }

    public IDataConnectionSupport ConnectionSupport { get; private set; }

    public abstract IList<DbTable> GetTables(string databaseName);

    public string GetObjectId(IDbObject dbObject)
    {
      return dbObject.ObjectType + ":" + dbObject.FullName;
    }

    public IDbObject GetObject(string objectId)
    {
      int separator = objectId.IndexOf(':');
      string fullName = objectId.Substring(separator + 1);
      int dot = fullName.IndexOf('.');
      if (objectId.Substring(0, separator) != "Table" || dot < 0)
        return null;
      return GetTables(fullName.Substring(0, dot)).FirstOrDefault(t => t.FullName == fullName);
    }

    public IDbObject CreateObjectByType(string fullName, bool quoted, bool temporary, bool system, object owner, string objectType)
    {
      int dot = fullName.IndexOf('.');
      if (objectType != "Table")
        return null;
      return new DbTable { Owner = dot < 0 ? null : fullName.Substring(0, dot), Name = fullName.Substring(dot + 1), ConnectionSupport = ConnectionSupport };
    }
  }
}
