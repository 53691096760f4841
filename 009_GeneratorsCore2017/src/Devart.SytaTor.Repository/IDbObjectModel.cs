using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public interface IDbObjectModel
  {
    Guid UID { get; }

    Guid RootUID { get; set; }

    Guid ParentUID { get; set; }

    string Name { get; }

    string FullName { get; }

    DbObjectType Type { get; }

    ILocation Location { get; }

    IDbObjectReference Parent { get; set; }

    ModelProperties Properties { get; }

    ModelMemberCollection Members { get; }

    IEnumerable<IDbObjectReference> References { get; }

    void AddReference(IDbObjectReference reference);

    IDbObjectReference GetReference(string description);

    void AddDependency(IDbObjectModel model);
  }
}
