using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface IComparisonObject
  {
    string TargetName { get; }

    IList<string> ColumnNames { get; }

    bool IncludeInScript { get; }

    bool IncludeInComparison { get; }
  }
}
