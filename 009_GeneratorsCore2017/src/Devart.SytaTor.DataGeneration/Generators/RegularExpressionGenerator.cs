using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(RegularExpressionGeneratorOptions))]
  public class RegularExpressionGenerator : DataGenerator<string>
  {
    private readonly RegularExpressionTextBuilder builder;
    private readonly int maxSize;

    public RegularExpressionGenerator(IGeneratorOptions options)
      : base(options)
    {
      var expressionOptions = (RegularExpressionGeneratorOptions)options;
      builder = new RegularExpressionTextBuilder(expressionOptions.Expression);
      maxSize = expressionOptions.ColumnMaxSize;
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string text = builder.Build(Random);
      if (maxSize > 0 && text.Length > maxSize)
        text = text.Substring(0, maxSize);

      return text;
    }
  }
}
