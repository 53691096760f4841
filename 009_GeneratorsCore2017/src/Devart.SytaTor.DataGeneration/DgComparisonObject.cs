using System.Collections.Generic;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
  public class DgComparisonObject : IComparisonObject
  {
    public DgComparisonObject(string targetName, IList<string> columnNames)
    {
      TargetName = targetName;
      ColumnNames = columnNames;
      IncludeInScript = IncludeInComparison = true;
    }

    public string TargetName { get; private set; }

    public IList<string> ColumnNames { get; private set; }

    public IDbObject Source
    {
      get { return null; }
    }

    public IDbObject Target
    {
      get { return null; }
    }

    public bool Unmapped
    {
      get { return false; }
    }

    public bool IncludeInComparison { get; set; }

    public bool IncludeInScript { get; set; }
  }
}
