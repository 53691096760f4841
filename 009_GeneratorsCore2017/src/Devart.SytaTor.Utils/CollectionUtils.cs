using System.Collections.Generic;

namespace Devart.SytaTor.Utils
{
  public static class CollectionUtils
  {
    public static IList<T> GetEmptyList<T>()
    {
      return new T[0];
    }
  }
}
