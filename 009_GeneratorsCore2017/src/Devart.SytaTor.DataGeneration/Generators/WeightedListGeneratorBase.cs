using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public abstract class WeightedListGeneratorBase<T> : DataGenerator<T>
  {
    protected WeightedListGeneratorBase(IGeneratorOptions options)
      : base(options)
    {
      var listOptions = (WeightedListGeneratorOptions)options;
      Values = (listOptions.Values ?? new List<WeightedListItem>()).Where(v => v != null && v.Weight > 0).ToList();
    }

    protected List<WeightedListItem> Values { get; private set; }

    protected object NextWeightedValue(IList<WeightedListItem> items)
    {
      long total = items.Sum(i => (long)i.Weight);
      if (total <= 0)
        return null;

      long pick = Random.Next(1L, total);
      foreach (WeightedListItem item in items)
      {
        pick -= item.Weight;
        if (pick <= 0)
          return item.Value;
      }
      return items[items.Count - 1].Value;
    }
  }
}
