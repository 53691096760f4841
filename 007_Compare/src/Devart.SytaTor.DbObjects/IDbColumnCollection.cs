using System.Collections;

namespace Devart.SytaTor.DbObjects
{
  public interface IDbColumnCollection : ICollection
  {
    int IndexOf(IDbColumn column);
  }
}
