namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  using System;
  using System.Linq;
  using Devart.SytaTor;

  public class SqlNameConverter
  {
    public int Compare(string first, string second, StringComparison comparison)
    {
      return string.Compare(ClearQuotes(first), ClearQuotes(second), comparison);
    }

    public string Validate(string name, ValidateOptions options, string schemaName)
    {
      if ((options & ValidateOptions.QuoteableIdentifier) != 0 && !IsRegularIdentifier(name))
        name = QuoteName(name);
      return string.IsNullOrEmpty(schemaName) ? name : Validate(schemaName, options, null) + "." + name;
    }

    public string QuoteName(string name)
    {
      return IsQuoted(name) ? name : "[" + name.Replace("]", "]]") + "]";
    }

    public bool IsQuoted(string name)
    {
      return name != null && name.Length > 1 && (name[0] == '[' && name[name.Length - 1] == ']' || name[0] == '"' && name[name.Length - 1] == '"');
    }

    public string ClearQuotes(string name)
    {
      if (!IsQuoted(name))
        return name;
      return name[0] == '[' ? name.Substring(1, name.Length - 2).Replace("]]", "]") : name.Substring(1, name.Length - 2).Replace("\"\"", "\"");
    }

    private static bool IsRegularIdentifier(string name)
    {
      if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_' || name[0] == '@' || name[0] == '#'))
        return false;
      return name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$');
    }
  }
}
