using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public delegate IDbObjectReference ReferenceCreator(IList<string> names, TextSpan span, DbObjectType type, string description);
}
