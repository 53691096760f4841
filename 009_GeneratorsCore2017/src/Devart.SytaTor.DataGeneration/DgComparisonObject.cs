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
    }

    public string TargetName { get; private set; }

    public IList<string> ColumnNames { get; private set; }
  }
}
