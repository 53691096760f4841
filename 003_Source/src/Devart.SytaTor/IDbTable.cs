using System.Collections;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor
{
  public interface IDbTable : IDbObject
  {
    ICollection Triggers { get; }

    IDbColumnCollection Columns { get; }
  }
}
