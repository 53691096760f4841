using System.Collections.Generic;
using Devart.SytaTor.Compare;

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

    public bool IncludeInScript { get; private set; }

    public bool IncludeInComparison { get; private set; }
  }
}
