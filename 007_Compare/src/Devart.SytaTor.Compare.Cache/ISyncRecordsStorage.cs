namespace Devart.SytaTor.Compare.Cache
{
  public interface ISyncRecordsStorage
  {
    long TotalCount { get; }

    long IncludedCount { get; }

    long ExcludedCount { get; }

    bool AllIncluded { get; set; }

    bool AllExcluded { get; set; }

    bool IsRecordExcluded(int index);

    void IncludeRecord(int index);

    void ExcludeRecord(int index);
  }
}
