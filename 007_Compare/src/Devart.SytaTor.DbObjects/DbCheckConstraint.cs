namespace Devart.SytaTor.DbObjects
{
  public class DbCheckConstraint : DbObject
  {
    public DbCheckConstraint()
    {
      Columns = new DbColumnCollection();
    }

    public DbColumnCollection Columns { get; private set; }

    public string Condition { get; set; }
  }
}
