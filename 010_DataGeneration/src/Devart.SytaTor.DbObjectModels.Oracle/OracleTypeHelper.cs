using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleTypeHelper : ITypeHelper
  {
    public IDbObjectReference CreateTypeReference(IList<string> names, IList<string> typeArguments, IList<string> typeModifiers, ReferenceCreator creator)
    {
      IDbObjectReference reference = creator(names, new TextSpan(), DbObjectType.DataType, null);
      reference.Object = new OracleDataTypeModel(names[names.Count - 1], reference.Location);
      return reference;
    }
  }
}
