namespace Devart.SytaTor.DbObjects
{
  public class DbDatabase : DbObject
  {
    public string CollationName { get; set; }
  }
}
