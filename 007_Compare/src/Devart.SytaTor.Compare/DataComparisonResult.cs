using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Compare
{
  public class DataComparisonResult
  {
    public DataComparisonResult()
    {
      Records = new List<DataComparisonRecord>();
    }

    public List<DataComparisonRecord> Records { get; private set; }

    public IEnumerable<DataComparisonRecord> GetRecords(ComparisonState state)
    {
      return Records.Where(r => r.State == state);
    }

    public int SourceRecordCount
    {
      get { return GetRecords(ComparisonState.Source).Count(); }
    }

    public int TargetRecordCount
    {
      get { return GetRecords(ComparisonState.Target).Count(); }
    }

    public int DifferentRecordCount
    {
      get { return GetRecords(ComparisonState.Different).Count(); }
    }

    public int EqualRecordCount
    {
      get { return GetRecords(ComparisonState.Identical).Count(); }
    }

    public int ConflictedSourceRecordCount
    {
      get { return 0; }
    }

    public int ConflictedTargetRecordCount
    {
      get { return 0; }
    }
  }
}
