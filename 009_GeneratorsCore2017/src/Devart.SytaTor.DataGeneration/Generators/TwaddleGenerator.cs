using System.Text;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(TwaddleGeneratorOptions))]
  public class TwaddleGenerator : StringGenerator
  {
    private static readonly string[] Determiners = { "the", "one", "every", "some", "our", "this", "that", "no" };

    private static readonly string[] Adjectives =
    {
      "quick", "lazy", "bright", "silent", "ancient", "modern", "curious", "gentle", "brave", "strange", "happy",
      "careful", "distant", "golden", "hidden", "noisy"
    };

    private static readonly string[] Nouns =
    {
      "system", "river", "manager", "village", "engine", "garden", "teacher", "window", "market", "report", "planet",
      "company", "bridge", "letter", "customer", "forest"
    };

    private static readonly string[] Verbs =
    {
      "builds", "finds", "moves", "watches", "changes", "opens", "follows", "explains", "carries", "visits", "prepares",
      "remembers", "answers", "supports", "ignores", "measures"
    };

    private static readonly string[] Adverbs = { "quickly", "slowly", "rarely", "always", "quietly", "suddenly", "happily", "carefully" };

    public TwaddleGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string NextText(int length)
    {
      var text = new StringBuilder();
      while (text.Length < length)
      {
        if (text.Length > 0)
          text.Append(' ');
        text.Append(NextSentence());
      }
      return length == 0 ? string.Empty : FitText(text, length);
    }

    private string NextSentence()
    {
      var sentence = new StringBuilder();
      sentence.Append(Pick(Determiners)).Append(' ');
      if (Random.Next(0, 1) == 0)
        sentence.Append(Pick(Adjectives)).Append(' ');
      sentence.Append(Pick(Nouns)).Append(' ');
      if (Random.Next(0, 2) == 0)
        sentence.Append(Pick(Adverbs)).Append(' ');
      sentence.Append(Pick(Verbs)).Append(' ').Append(Pick(Determiners)).Append(' ');
      if (Random.Next(0, 1) == 0)
        sentence.Append(Pick(Adjectives)).Append(' ');
      sentence.Append(Pick(Nouns)).Append('.');
      sentence[0] = char.ToUpperInvariant(sentence[0]);
      return sentence.ToString();
    }

    private string Pick(string[] words)
    {
      return words[Random.Next(0, words.Length - 1)];
    }
  }
}
