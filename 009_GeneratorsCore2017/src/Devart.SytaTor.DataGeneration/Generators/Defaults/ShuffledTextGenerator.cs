using System;
using System.Text;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(ShuffledTextGeneratorOptions))]
  public class ShuffledTextGenerator : StringGenerator
  {
    private readonly string[] words;

    public ShuffledTextGenerator(IGeneratorOptions options)
      : base(options)
    {
      string text = ((ShuffledTextGeneratorOptions)options).Text ?? string.Empty;
      words = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    protected override string NextText(int length)
    {
      if (words.Length == 0 || length == 0)
        return string.Empty;

      var text = new StringBuilder();
      var shuffled = (string[])words.Clone();
      while (text.Length < length)
      {
        for (int i = shuffled.Length - 1; i > 0; i--)
        {
          int j = Random.Next(0, i);
          string word = shuffled[i];
          shuffled[i] = shuffled[j];
          shuffled[j] = word;
        }
        text.Append(string.Join(" ", shuffled)).Append(' ');
      }
      return FitText(text, length);
    }
  }
}
