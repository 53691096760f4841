namespace Devart.SytaTor
{
  public interface ISchemaObjectNameConverter
  {
    bool IsQuoted(string name);

    string ClearQuotes(string name);

    string QuoteName(string name);
  }
}
