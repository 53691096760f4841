using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface IStorageComparison : IStorageRoutine
  {
    IMetadataProvider SourceProvider { get; set; }

    IMetadataProvider TargetProvider { get; set; }

    bool SourceToTargetDirection { get; set; }

    bool IsRunning { get; }

    IComparisonObjectMapper Mapper { get; }

    ICollection<string> ExcludedObjects { get; }

    IList<string> GetExcludedObjectNames();

    void Cancel();
  }
}
