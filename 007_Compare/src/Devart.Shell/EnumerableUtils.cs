using System.Collections;

namespace Devart.Shell
{
  public static class EnumerableUtils
  {
    public static bool IsNullOrEmpty(this IEnumerable collection)
    {
      return collection == null || !collection.GetEnumerator().MoveNext();
    }
  }
}
