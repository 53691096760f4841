/*
 * Sorts a list in place by insertion sort using the given comparison; ties stop the shift, so
 * equal items keep their order.
 */
using System;
using System.Collections.Generic;

namespace Devart.Shell.Common.Utils {
  public static class CustomSorter<T> {
    public static void SortInsert(IList<T> list, Comparison<T> comparision) {
      for (int i = 1; i < list.Count; i++) {
        T key = list[i];
        int j = i - 1;
        while (j >= 0 && comparision(key, list[j]) < 0) {
          list[j + 1] = list[j];
          j--;
        }
        list[j + 1] = key;
      }
    }
  }
}
