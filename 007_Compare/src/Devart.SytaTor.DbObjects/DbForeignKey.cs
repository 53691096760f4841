using System.Collections.Generic;

namespace Devart.SytaTor.DbObjects
{
  public class DbForeignKey : DbObject
  {
    public DbForeignKey()
    {
      Columns = new List<string>();
      ReferencedColumns = new List<string>();
    }

    public List<string> Columns { get; private set; }

    public string ReferencedDatabaseName { get; set; }

    public string ReferencedTableName { get; set; }

    public List<string> ReferencedColumns { get; private set; }
  }
}
