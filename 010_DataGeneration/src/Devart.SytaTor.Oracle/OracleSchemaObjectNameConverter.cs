namespace Devart.SytaTor.Oracle
{
  public class OracleSchemaObjectNameConverter : ISchemaObjectNameConverter
  {
    public bool IsQuoted(string name)
    {
      return name != null && name.Length >= 2 && name[0] == '"' && name[name.Length - 1] == '"';
    }

    public string ClearQuotes(string name)
    {
      return IsQuoted(name) ? name.Substring(1, name.Length - 2).Replace("\"\"", "\"") : name;
    }

    public string QuoteName(string name)
    {
      return "\"" + name.Replace("\"", "\"\"") + "\"";
    }

    public string DoubleStringQuote(string value)
    {
      return value.Replace("'", "''");
    }

    public string Validate(string name, ValidateOptions options, QuoteKind quoteKind, string schemaName)
    {
      return string.IsNullOrEmpty(schemaName) ? QuoteName(name) : QuoteName(schemaName) + "." + QuoteName(name);
    }
  }
}
