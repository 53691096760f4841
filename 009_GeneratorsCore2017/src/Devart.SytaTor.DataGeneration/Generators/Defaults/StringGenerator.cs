using System;
using System.Text;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(StringGeneratorOptions))]
  public class StringGenerator : DataGenerator<string>
  {
    private const string Characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

    private readonly int minLength;
    private readonly int maxLength;
    private readonly IEmptyStringOptions emptyStringOptions;

    public StringGenerator(IGeneratorOptions options)
      : base(options)
    {
      var stringOptions = (StringGeneratorOptions)options;
      maxLength = Math.Max(0, Math.Min(stringOptions.MaxLength, stringOptions.MaxAllowedLength));
      minLength = Math.Max(0, Math.Min(stringOptions.MinLength, maxLength));
      emptyStringOptions = stringOptions;
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      if (emptyStringOptions.AllowEmptyStrings && Random.Next(1, 100) <= emptyStringOptions.EmptyStringProportion)
        return string.Empty;

      return NextText(Random.Next(minLength, maxLength));
    }

    protected virtual string NextText(int length)
    {
      var builder = new StringBuilder(length);
      for (int i = 0; i < length; i++)
        builder.Append(Characters[Random.Next(0, Characters.Length - 1)]);

      return builder.ToString();
    }

    protected string FitText(StringBuilder text, int length)
    {
      if (length > 1 && length <= text.Length && text[length - 1] == ' ')
        length += length < maxLength && length < text.Length ? 1 : -1;
      if (text.Length > length)
        text.Length = length;

      return text.ToString();
    }
  }
}
