using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlTypeHelper : ITypeHelper
  {
    public IDbObjectReference CreateTypeReference(IList<string> names, IList<string> typeArguments, IList<string> typeModifiers, ReferenceCreator creator)
    {
      IDbObjectReference reference = creator(names, new TextSpan(), DbObjectType.DataType, null);
      reference.Object = new MySqlDataTypeModel(names[names.Count - 1], reference.Location);
      return reference;
    }
  }
}
