using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class WeightedListGeneratorSingleValuesOptions : WeightedListGeneratorOptions
  {
    public WeightedListGeneratorSingleValuesOptions()
    {
    }

    public WeightedListGeneratorSingleValuesOptions(IIocContainer container)
      : base(container)
    {
    }

    public WeightedListGeneratorSingleValuesOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override IEnumerable<WeightedListItem> GetDefaults(DgColumnType columnType)
    {
      return GetWeightedListSingleValuesDefaults(columnType);
    }

    protected virtual IEnumerable<WeightedListItem> GetWeightedListSingleValuesDefaults(DgColumnType dbColumnType)
    {
      return Enumerable.Empty<WeightedListItem>();
    }
  }
}
