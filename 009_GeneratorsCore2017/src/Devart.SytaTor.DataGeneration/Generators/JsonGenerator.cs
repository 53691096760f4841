using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class JsonGenerator : StringGenerator
  {
    private const int MaxDepth = 2;

    private static readonly string[] Keys =
    {
      "id", "name", "code", "title", "price", "amount", "active", "created", "tags", "items", "address", "city",
      "country", "email", "phone", "status", "rating", "count", "note", "details"
    };

    private static readonly string[] Words =
    {
      "alpha", "beta", "gamma", "delta", "red", "green", "blue", "north", "south", "river", "stone", "cloud", "apple",
      "orange", "silver", "golden", "quick", "quiet", "bright", "open"
    };

    public JsonGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string NextText(int length)
    {
      return NextObject(System.Math.Max(length, 2), 0);
    }

    private string NextObject(int length, int depth)
    {
      var text = new StringBuilder("{");
      var usedKeys = new HashSet<string>();
      while (true)
      {
        string key = Keys[Random.Next(0, Keys.Length - 1)];
        for (int i = 2; usedKeys.Contains(key); i++)
          key = Keys[Random.Next(0, Keys.Length - 1)] + i.ToString(CultureInfo.InvariantCulture);

        int free = length - text.Length - 1 - (usedKeys.Count > 0 ? 1 : 0) - key.Length - 3;
        if (free < 1)
          break;

        string value = NextValue(free, depth);
        if (value.Length > free)
          value = NextScalar(free);
        if (value == null)
          break;

        if (usedKeys.Count > 0)
          text.Append(',');
        text.Append('"').Append(key).Append("\":").Append(value);
        usedKeys.Add(key);
      }
      return text.Append('}').ToString();
    }

    private string NextArray(int length, int depth)
    {
      var text = new StringBuilder("[");
      int count = 0;
      while (true)
      {
        int free = length - text.Length - 1 - (count > 0 ? 1 : 0);
        string value = free >= 1 ? NextScalar(free) : null;
        if (value == null || Random.Next(0, 4) == 0 && count > 0)
          break;

        if (count > 0)
          text.Append(',');
        text.Append(value);
        count++;
      }
      return text.Append(']').ToString();
    }

    private string NextValue(int length, int depth)
    {
      int kind = Random.Next(0, depth < MaxDepth ? 5 : 3);
      if (kind == 4 && length >= 2)
        return NextObject(Random.Next(2, System.Math.Min(length, 60)), depth + 1);
      if (kind == 3 && length >= 2)
        return NextArray(Random.Next(2, System.Math.Min(length, 40)), depth + 1);

      return NextScalar(length);
    }

    private string NextScalar(int length)
    {
      var candidates = new List<string>();
      switch (Random.Next(0, 3))
      {
        case 0:
          candidates.Add("\"" + Words[Random.Next(0, Words.Length - 1)] + "\"");
          break;
        case 1:
          candidates.Add(Random.Next(0, 2) == 0 ? "true" : "false");
          break;
        case 2:
          candidates.Add("null");
          break;
        default:
          candidates.Add(Random.Next(-1000.0, 1000.0).ToString("0.##", CultureInfo.InvariantCulture));
          break;
      }
      candidates.Add(Random.Next(0, 999999).ToString(CultureInfo.InvariantCulture));
      candidates.Add(Random.Next(0, 9).ToString(CultureInfo.InvariantCulture));
      foreach (string candidate in candidates)
      {
        if (candidate.Length <= length)
          return candidate;
      }
      return null;
    }
  }
}
