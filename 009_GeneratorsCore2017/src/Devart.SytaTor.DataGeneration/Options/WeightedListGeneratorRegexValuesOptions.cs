using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class WeightedListGeneratorRegexValuesOptions : WeightedListGeneratorOptions
  {
    public WeightedListGeneratorRegexValuesOptions()
    {
    }

    public WeightedListGeneratorRegexValuesOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override IEnumerable<WeightedListItem> GetDefaults(DgColumnType columnType)
    {
      return GetWeightedListRegexValuesDefaults(columnType);
    }

    protected virtual IEnumerable<WeightedListItem> GetWeightedListRegexValuesDefaults(DgColumnType dbColumnType)
    {
      return Enumerable.Empty<WeightedListItem>();
    }
  }
}
