using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class WeightedListGeneratorNestedValuesOptions : WeightedListGeneratorOptions
  {
    public WeightedListGeneratorNestedValuesOptions()
    {
    }

    public WeightedListGeneratorNestedValuesOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override IEnumerable<WeightedListItem> GetDefaults(DgColumnType columnType)
    {
      return GetWeightedListNestedValuesDefaults(columnType);
    }

    protected virtual IEnumerable<WeightedListItem> GetWeightedListNestedValuesDefaults(DgColumnType dbColumnType)
    {
      return Enumerable.Empty<WeightedListItem>();
    }
  }
}
