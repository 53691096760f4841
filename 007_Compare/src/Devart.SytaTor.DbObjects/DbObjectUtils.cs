namespace Devart.SytaTor.DbObjects
{
  public static class DbObjectUtils
  {
    public static string GetDatabaseName(IDbObject dbObject)
    {
      DbTable table = dbObject as DbTable;
      return table != null ? table.DatabaseName : null;
    }
  }
}
