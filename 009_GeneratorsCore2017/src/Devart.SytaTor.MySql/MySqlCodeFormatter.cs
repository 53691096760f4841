using System.Text;

namespace Devart.SytaTor.MySql
{
  public class MySqlCodeFormatter : ICodeFormatter
  {
    public string FormatText(string text, object profile, CodeFormatterSettings settings)
    {
      StringBuilder result = new StringBuilder();
      string indent = "  ";
      int depth = 0;
      char quote = '\0';
      bool space = false;
      foreach (char c in text)
      {
        if (quote != '\0')
        {
          result.Append(c);
          if (c == quote)
            quote = '\0';
          continue;
        }
        if (char.IsWhiteSpace(c))
        {
          space = result.Length > 0 && result[result.Length - 1] != '\n';
          continue;
        }
        if (c == ')' && depth == 1)
        {
          result.Append('\n');
          space = false;
        }
        else if (space && c != ',' && c != ')')
          result.Append(' ');
        space = false;
        if (c == '`' || c == '\'' || c == '"')
          quote = c;
        else if (c == '(')
          depth++;
        else if (c == ')')
          depth--;
        result.Append(c);
        if ((c == '(' && depth == 1) || (c == ',' && depth == 1))
          result.Append('\n').Append(indent);
        else if (c == ';' && depth == 0)
          result.Append('\n');
      }
      return result.ToString().TrimEnd();
    }
  }
}
