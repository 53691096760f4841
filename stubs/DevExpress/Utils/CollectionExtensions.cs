// Stand-in for DevExpress.Utils.Extensions (DevExpress is not served): the ForEach extension the shell's data models call.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils.Extensions
{
  public static class CollectionExtensions
  {
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
      foreach (T item in source)
        action(item);
    }
  }
}
