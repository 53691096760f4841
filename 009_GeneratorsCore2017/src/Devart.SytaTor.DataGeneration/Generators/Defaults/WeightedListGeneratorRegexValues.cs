using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(WeightedListGeneratorRegexValuesOptions))]
  public class WeightedListGeneratorRegexValues : WeightedListGeneratorBase<string>
  {
    private readonly Dictionary<string, RegularExpressionTextBuilder> builders = new Dictionary<string, RegularExpressionTextBuilder>();

    public WeightedListGeneratorRegexValues(IGeneratorOptions options)
      : base(options)
    {
      foreach (WeightedListItem item in Values)
      {
        string expression = (string)item.Value ?? string.Empty;
        if (!builders.ContainsKey(expression))
          builders.Add(expression, new RegularExpressionTextBuilder(expression));
      }
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string expression = (string)NextWeightedValue(Values);
      return expression == null ? string.Empty : builders[expression].Build(Random);
    }
  }
}
