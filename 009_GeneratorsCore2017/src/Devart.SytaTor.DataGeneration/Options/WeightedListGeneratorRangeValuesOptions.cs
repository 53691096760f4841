using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class WeightedListGeneratorRangeValuesOptions : WeightedListGeneratorOptions
  {
    public WeightedListGeneratorRangeValuesOptions()
    {
    }

    public WeightedListGeneratorRangeValuesOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override IEnumerable<WeightedListItem> GetDefaults(DgColumnType columnType)
    {
      return GetWeightedListRangeValuesDefaults(columnType);
    }

    protected virtual IEnumerable<WeightedListItem> GetWeightedListRangeValuesDefaults(DgColumnType dbColumnType)
    {
      return Enumerable.Empty<WeightedListItem>();
    }
  }
}
