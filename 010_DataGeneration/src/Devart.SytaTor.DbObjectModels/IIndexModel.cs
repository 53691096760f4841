using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public interface IIndexModel : IDbObjectModel
  {
    bool IsUnique { get; }

    IEnumerable<IDbObjectReference> Columns { get; }
  }
}
