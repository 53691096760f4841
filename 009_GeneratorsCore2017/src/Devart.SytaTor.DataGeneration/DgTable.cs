using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
  public class DgTable
  {
    public DgTable(string name, string fullName)
      : this(name, fullName, null)
    {
    }

    public DgTable(string name, string fullName, string databaseName)
    {
      Name = name;
      FullName = fullName;
      DatabaseName = databaseName;
      Columns = new List<DgColumn>();
      IsSupported = true;
    }

    public string Name { get; private set; }

    public string FullName { get; private set; }

    public string DatabaseName { get; private set; }

    public List<DgColumn> Columns { get; private set; }

    public IEnumerable<DgColumn> DataGenerationColumns
    {
      get { return Columns.Where(c => c.Included && c.Supported && !c.IsComputed && !c.IsReadOnly); }
    }

    public bool HasInsertTrigger { get; private set; }

    public bool CanTruncate { get; set; }

    public bool IsSupported { get; set; }

    public IDbObject DbObject { get; set; }

    public void Initialize(List<DgColumn> columns, bool hasInsertTrigger, IDbColumnCollection[] uniqueIndexes)
    {
      Columns = columns;
      HasInsertTrigger = hasInsertTrigger;
      foreach (IDbColumnCollection index in uniqueIndexes.Where(i => i.Count == 1))
      {
        string name = index.Cast<IDbColumn>().Single().Name;
        foreach (DgColumn column in columns.Where(c => c.Name == name))
          column.IsUnique = true;
      }
    }
  }
}
