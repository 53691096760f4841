namespace Devart.SytaTor.DataGeneration
{
  public sealed class DgDatabaseName
  {
    private readonly string name;
    private readonly string[] names;

    private DgDatabaseName(string name, string[] names)
    {
      this.name = name;
      this.names = names;
    }

    public bool IsSet
    {
      get { return names != null; }
    }

    public static explicit operator string(DgDatabaseName databaseName)
    {
      if ((object)databaseName == null)
        return null;
      return databaseName.IsSet ? string.Join(", ", databaseName.names) : databaseName.name;
    }

    public static explicit operator string[](DgDatabaseName databaseName)
    {
      if ((object)databaseName == null)
        return null;
      return databaseName.IsSet ? (string[])databaseName.names.Clone() : new[] { databaseName.name };
    }

    public static explicit operator DgDatabaseName(string name)
    {
      return name == null ? null : new DgDatabaseName(name, null);
    }

    public static explicit operator DgDatabaseName(string[] names)
    {
      return names == null ? null : new DgDatabaseName(null, (string[])names.Clone());
    }
  }
}
