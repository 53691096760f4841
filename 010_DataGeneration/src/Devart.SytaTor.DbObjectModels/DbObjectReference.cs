using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public class DbObjectReference : IDbObjectReference
  {
    public string Name { get; set; }

    public string Description { get; set; }

    public DbObjectType Type { get; set; }

    public ILocation Location { get; set; }

    public IDbObjectReference Parent { get; set; }

    public IDbObjectModel Object { get; set; }

    public IList<string> GetFullName()
    {
      List<string> names = Parent != null ? new List<string>(Parent.GetFullName()) : new List<string>();
      names.Add(Name);
      return names;
    }
  }
}
