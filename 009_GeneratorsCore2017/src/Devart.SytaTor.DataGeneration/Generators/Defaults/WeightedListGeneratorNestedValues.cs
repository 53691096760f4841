using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(WeightedListGeneratorNestedValuesOptions))]
  public class WeightedListGeneratorNestedValues : WeightedListGeneratorBase<object>
  {
    public WeightedListGeneratorNestedValues(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      object value = NextWeightedValue(Values);
      var nested = value as IEnumerable<WeightedListItem>;
      while (nested != null)
      {
        value = NextWeightedValue(nested.Where(i => i != null && i.Weight > 0).ToList());
        nested = value as IEnumerable<WeightedListItem>;
      }
      return value;
    }
  }
}
