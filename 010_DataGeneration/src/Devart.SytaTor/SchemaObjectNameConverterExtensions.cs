using System.Collections.Generic;
using System.Text;

namespace Devart.SytaTor
{
  public static class SchemaObjectNameConverterExtensions
  {
    public static string[] Split(this ISchemaObjectNameConverter converter, string name)
    {
      var parts = new List<string>();
      var part = new StringBuilder();
      bool quoted = false;
      foreach (char c in name ?? string.Empty)
      {
        if (c == '"')
          quoted = !quoted;
        if (c == '.' && !quoted)
        {
          parts.Add(converter.ClearQuotes(part.ToString()));
          part.Clear();
        }
        else
          part.Append(c);
      }
      parts.Add(converter.ClearQuotes(part.ToString()));
      return parts.ToArray();
    }
  }
}
