namespace Devart.SytaTor.DbObjects
{
  public class DbIndex : DbObject
  {
    public DbIndex()
    {
      Columns = new DbColumnCollection();
    }

    public bool Unique { get; set; }

    public DbColumnCollection Columns { get; private set; }
  }
}
