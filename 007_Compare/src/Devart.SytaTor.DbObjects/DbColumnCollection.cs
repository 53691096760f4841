using System.Collections;

namespace Devart.SytaTor.DbObjects
{
  public class DbColumnCollection : CollectionBase, IDbColumnCollection
  {
    public DbColumn this[int index]
    {
      get { return (DbColumn)List[index]; }
    }

    public int IndexOf(IDbColumn column)
    {
      return List.IndexOf(column);
    }

    public void Add(DbColumn column)
    {
      List.Add(column);
    }
  }
}
