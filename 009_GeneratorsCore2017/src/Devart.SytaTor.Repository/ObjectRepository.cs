using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Repository
{
  public class ObjectRepository : IObjectRepository
  {
    private readonly List<IDbObjectModel> models;

    public ObjectRepository(IEnumerable<IDbObjectModel> models)
    {
      this.models = models.ToList();
    }

    public IList<IDbObjectModel> GetRootObjects(DbObjectType type)
    {
      return models.Where(m => m.Type == type).ToList();
    }

    public IList<IDbObjectModel> GetObjects()
    {
      return models.AsReadOnly();
    }

    public IDbObjectModel Resolve(IDbObjectReference reference)
    {
      if (reference == null)
        return null;
      if (reference.Object != null)
        return reference.Object;
      List<IDbObjectModel> found = models.Where(m => reference.Type != null && reference.Type.Contains(m.Type) && m.Name == reference.Name).ToList();
      if (found.Count > 1 && reference.Parent != null)
        found = found.Where(m => m.Parent != null && m.Parent.Name == reference.Parent.Name).ToList();
      return found.FirstOrDefault();
    }
  }
}
