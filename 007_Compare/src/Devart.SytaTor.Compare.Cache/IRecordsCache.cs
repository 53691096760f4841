using System.Collections.Generic;

namespace Devart.SytaTor.Compare.Cache
{
  public interface IRecordsCache
  {
    int RecordCount { get; }

    IEnumerable<object[]> ReadRecords();
  }
}
