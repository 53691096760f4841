using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare
{
  public class SyncRecordsStorage : ISyncRecordsStorage
  {
    protected readonly List<DataComparisonRecord> records;

    public SyncRecordsStorage(IEnumerable<DataComparisonRecord> records)
    {
      this.records = records.ToList();
    }

    public long TotalCount
    {
      get { return records.Count; }
    }

    public long IncludedCount
    {
      get { return records.Count(r => r.Included); }
    }

    public long ExcludedCount
    {
      get { return records.Count(r => !r.Included); }
    }

    public bool AllIncluded
    {
      get { return records.All(r => r.Included); }
      set { records.ForEach(r => r.Included = value); }
    }

    public bool AllExcluded
    {
      get { return records.All(r => !r.Included); }
      set { records.ForEach(r => r.Included = !value); }
    }

    public bool IsRecordExcluded(int index)
    {
      return !records[index].Included;
    }

    public void IncludeRecord(int index)
    {
      records[index].Included = true;
    }

    public void ExcludeRecord(int index)
    {
      records[index].Included = false;
    }
  }
}
