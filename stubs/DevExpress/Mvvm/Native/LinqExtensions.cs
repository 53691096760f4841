// Stand-in for DevExpress.Mvvm.Native.LinqExtensions (DevExpress is not served): the index of the first item that matches.
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.Native
{
  public static class LinqExtensions
  {
    public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
    {
      int index = 0;
      foreach (T item in source)
      {
        if (predicate(item))
          return index;
        index++;
      }
      return -1;
    }
  }
}
