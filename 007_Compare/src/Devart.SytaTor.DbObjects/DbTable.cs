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

    IDbColumnCollection IDbTable.Columns
    {
      get { return Columns; }
    }

    public ArrayList Indexes { get; private set; }

    public ArrayList Constraints { get; private set; }

    public override string ObjectType
    {
      get { return "Table"; }
    }

    public override IDbObject CloneTo(IDbObject parent)
    {
      DbTable table = (DbTable)base.CloneTo(parent);
      table.Constraints = new ArrayList();
      foreach (IDbObject constraint in Constraints)
        table.Constraints.Add(constraint.CloneTo(table));
      return table;
    }

    public ArrayList Triggers { get; private set; }

    ICollection IDbTable.Triggers
    {
      get { return Triggers; }
    }

    public bool CanTruncate { get; set; }
  }
}
