namespace Devart.SytaTor
{
  public interface ISchemaObjectNameConverter
  {
    bool IsQuoted(string name);

    string ClearQuotes(string name);

    string QuoteName(string name);

    string DoubleStringQuote(string value);

    string Validate(string name, ValidateOptions options, QuoteKind quoteKind, string schemaName);
  }
}
