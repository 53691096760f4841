using System.Linq;

namespace Devart.SytaTor
{
  public static class NameConverter
  {
    public static string Validate(string name, ValidateOptions options)
    {
      bool simple = name.Length > 0 && char.IsLetter(name[0]) && name.All(c => char.IsLetterOrDigit(c) || c == '_' || (options & ValidateOptions.AllowRestrictedSymbols) != 0 && (c == '$' || c == '#'));
      if (simple && (options & ValidateOptions.OnlySimpleCharacters) != 0)
        simple = name.All(c => c < 128);
      return simple ? name : "\"" + name.Replace("\"", "\"\"") + "\"";
    }
  }
}
