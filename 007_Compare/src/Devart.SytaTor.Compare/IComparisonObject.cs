using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public interface IComparisonObject
  {
    string TargetName { get; }

    IList<string> ColumnNames { get; }

    IDbObject Source { get; }

    IDbObject Target { get; }

    bool Unmapped { get; }

    bool IncludeInComparison { get; set; }

    bool IncludeInScript { get; set; }
  }
}
