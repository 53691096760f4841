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

    public int KeyColumnCount { get; set; }

    public int IncludedSourceRecordCount
    {
      get { return GetRecords(ComparisonState.Source).Count(r => r.Included); }
    }

    public int IncludedDifferentRecordCount
    {
      get { return GetRecords(ComparisonState.Different).Count(r => r.Included); }
    }

    public int IncludedTargetRecordCount
    {
      get { return GetRecords(ComparisonState.Target).Count(r => r.Included); }
    }

    public IList<bool[]> ColumnsDifferenceFlags
    {
      get { return GetRecords(ComparisonState.Different).Select(r => Enumerable.Range(KeyColumnCount, r.Source.Length - KeyColumnCount).Select(i => DataComparison.ToText(r.Source[i]) != DataComparison.ToText(r.Target[i])).ToArray()).ToList(); }
    }

    public int[] ColumnsChanges
    {
      get
      {
        IList<bool[]> flags = ColumnsDifferenceFlags;
        int count = Records.Count > 0 ? (Records[0].Source ?? Records[0].Target).Length - KeyColumnCount : 0;
        return Enumerable.Range(0, count).Select(i => flags.Count(f => f[i])).ToArray();
      }
    }

    public bool HasRecordsToSynchronize
    {
      get { return Records.Any(r => r.State != ComparisonState.Identical); }
    }

    public long GetTotalRecords()
    {
      return Records.Count;
    }

    public IEnumerable<DataComparisonRecord> GetRecords(ComparisonState state)
    {
      return Records.Where(r => r.State == state);
    }

    public string CacheDirectory { get; set; }

    public SyncRecordsStorage GetRecordsSelection(ComparisonState state)
    {
      return new SyncRecordsStorage(GetRecords(state));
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
