using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Randomizers;

namespace Devart.SytaTor.DataGeneration.Extentions
{
  public static class ListExtentions
  {
    public static void Shuffle<T>(this List<T> list, Randomizer random)
    {
      for (int i = list.Count - 1; i > 0; i--)
      {
        int j = random.Next(0, i);
        T item = list[i];
        list[i] = list[j];
        list[j] = item;
      }
    }
  }
}
