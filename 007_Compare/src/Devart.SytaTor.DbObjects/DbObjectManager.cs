using System.Collections.Generic;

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
  }
}
