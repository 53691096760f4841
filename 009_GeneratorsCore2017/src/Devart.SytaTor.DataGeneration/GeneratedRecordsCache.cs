using System.Collections.Generic;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.DataGeneration
{
  public class GeneratedRecordsCache : IRecordsCache
  {
    private readonly IList<object[]> records;

    public GeneratedRecordsCache(IList<object[]> records)
    {
      this.records = records;
    }

    public int RecordCount
    {
      get { return records.Count; }
    }

    public IEnumerable<object[]> ReadRecords()
    {
      return records;
    }
  }
}
