using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public interface IDbObjectReference
  {
    string Name { get; }

    string Description { get; }

    DbObjectType Type { get; }

    ILocation Location { get; }

    IDbObjectReference Parent { get; }

    IDbObjectModel Object { get; set; }

    IList<string> GetFullName();
  }
}
