using System.Collections.Generic;

namespace Devart.SytaTor.DbObjects
{
  public interface IDbObjectCache
  {
    DbObjectManager GetManager(IDataConnectionSupport connectionSupport);

    void ResetDatabaseNamesCache(IDataConnectionSupport connectionSupport);

    IList<string> GetDatabaseNames(IDataConnectionSupport connectionSupport);
  }
}
