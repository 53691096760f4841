using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public interface IObjectRepository
  {
    IList<IDbObjectModel> GetRootObjects(DbObjectType type);

    IList<IDbObjectModel> GetObjects();

    IDbObjectModel Resolve(IDbObjectReference reference);
  }
}
