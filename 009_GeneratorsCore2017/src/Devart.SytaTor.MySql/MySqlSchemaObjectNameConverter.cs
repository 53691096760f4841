namespace Devart.SytaTor.MySql
{
  public class MySqlSchemaObjectNameConverter : ISchemaObjectNameConverter
  {
    public bool IsQuoted(string name)
    {
      return name != null && name.Length >= 2 && name[0] == '`' && name[name.Length - 1] == '`';
    }

    public string ClearQuotes(string name)
    {
      return IsQuoted(name) ? name.Substring(1, name.Length - 2).Replace("``", "`") : name;
    }

    public string QuoteName(string name)
    {
      return "`" + name.Replace("`", "``") + "`";
    }
  }
}
