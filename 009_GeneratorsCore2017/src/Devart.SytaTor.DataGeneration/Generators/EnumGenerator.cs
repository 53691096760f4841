using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(EnumGeneratorOptions))]
  public class EnumGenerator : DataGenerator<string>
  {
    private readonly List<string> items;
    private readonly bool multipleValues;

    public EnumGenerator(IGeneratorOptions options)
      : base(options)
    {
      var enumOptions = (EnumGeneratorOptions)options;
      items = enumOptions.Items.Distinct().ToList();
      multipleValues = enumOptions.MultipleValues;
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      if (items.Count == 0)
        return string.Empty;
      if (!multipleValues)
        return items[Random.Next(0, items.Count - 1)];

      List<string> chosen = items.Where(i => Random.Next(0, 1) == 1).ToList();
      if (chosen.Count == 0)
        chosen.Add(items[Random.Next(0, items.Count - 1)]);

      return string.Join(",", chosen);
    }
  }
}
