using System.Collections;

namespace Devart.SytaTor.DbObjects
{
  public class DbTable : DbObject, IDbTable
  {
    public DbTable()
    {
      Columns = new DbColumnCollection();
      Indexes = new ArrayList();
      Constraints = new ArrayList();
      Triggers = new ArrayList();
    }

    public string FullName { get; set; }

    public string DatabaseName { get; set; }

    public DbColumnCollection Columns { get; private set; }

    public ArrayList Indexes { get; private set; }

    public ArrayList Constraints { get; private set; }

    public ArrayList Triggers { get; private set; }

    ICollection IDbTable.Triggers
    {
      get { return Triggers; }
    }

    public bool CanTruncate { get; set; }
  }
}
