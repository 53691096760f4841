using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public interface ITypeHelper
  {
    IDbObjectReference CreateTypeReference(IList<string> names, IList<string> typeArguments, IList<string> typeModifiers, ReferenceCreator creator);
  }
}
