using System.Text;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(LoremIpsumGeneratorOptions))]
  public class LoremIpsumGenerator : StringGenerator
  {
    private static readonly string[] Words =
    {
      "lorem", "ipsum", "dolor", "sit", "amet", "consectetur", "adipiscing", "elit", "sed", "do", "eiusmod", "tempor",
      "incididunt", "ut", "labore", "et", "dolore", "magna", "aliqua", "enim", "ad", "minim", "veniam", "quis", "nostrud",
      "exercitation", "ullamco", "laboris", "nisi", "aliquip", "ex", "ea", "commodo", "consequat", "duis", "aute", "irure",
      "in", "reprehenderit", "voluptate", "velit", "esse", "cillum", "eu", "fugiat", "nulla", "pariatur", "excepteur",
      "sint", "occaecat", "cupidatat", "non", "proident", "sunt", "culpa", "qui", "officia", "deserunt", "mollit", "anim",
      "id", "est", "laborum"
    };

    public LoremIpsumGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string NextText(int length)
    {
      var text = new StringBuilder();
      while (text.Length < length)
      {
        int sentenceLength = Random.Next(4, 12);
        for (int i = 0; i < sentenceLength; i++)
        {
          string word = Words[Random.Next(0, Words.Length - 1)];
          text.Append(i == 0 ? char.ToUpperInvariant(word[0]) + word.Substring(1) : word);
          text.Append(i == sentenceLength - 1 ? ". " : " ");
        }
      }
      return length == 0 ? string.Empty : FitText(text, length);
    }
  }
}
