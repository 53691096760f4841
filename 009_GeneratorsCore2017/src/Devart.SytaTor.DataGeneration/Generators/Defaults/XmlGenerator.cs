using System.Globalization;
using System.Text;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(XmlGeneratorOptions))]
  public class XmlGenerator : StringGenerator
  {
    private const string EmptyDocument = "<root/>";

    private static readonly string[] Elements = { "item", "name", "code", "title", "price", "city", "note", "tag", "value", "entry" };

    private static readonly string[] Words =
    {
      "alpha", "beta", "gamma", "delta", "red", "green", "blue", "north", "south", "river", "stone", "cloud", "apple",
      "orange", "silver", "golden", "quick", "quiet", "bright", "open"
    };

    public XmlGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string NextText(int length)
    {
      var children = new StringBuilder();
      int free = length - "<root></root>".Length;
      while (free > 0)
      {
        string child = NextElement(free, 0);
        if (child == null)
          break;

        children.Append(child);
        free -= child.Length;
      }
      return children.Length == 0 ? EmptyDocument : "<root>" + children + "</root>";
    }

    private string NextElement(int length, int depth)
    {
      string name = Elements[Random.Next(0, Elements.Length - 1)];
      string attribute = Random.Next(0, 2) == 0 ? " id=\"" + Random.Next(1, 9999).ToString(CultureInfo.InvariantCulture) + "\"" : string.Empty;
      string open = "<" + name + attribute + ">";
      string close = "</" + name + ">";
      int free = length - open.Length - close.Length;
      if (free < 0)
      {
        string empty = "<" + name + "/>";
        return empty.Length <= length ? empty : null;
      }

      string content;
      if (depth < 2 && free > 20 && Random.Next(0, 3) == 0)
        content = NextElement(Random.Next(1, free), depth + 1) ?? string.Empty;
      else
      {
        string word = Words[Random.Next(0, Words.Length - 1)];
        content = word.Length <= free ? word : string.Empty;
      }
      return open + content + close;
    }
  }
}
