using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface IStorageComparison : IStorageRoutine
  {
    IMetadataProvider SourceProvider { get; set; }

    IMetadataProvider TargetProvider { get; set; }

    bool SourceToTargetDirection { get; set; }

    bool IsRunning { get; }

    IOptionGroup Options { get; }

    IComparisonObjectMapper Mapper { get; }

    ICollection<string> ExcludedObjects { get; }

    IList<string> GetExcludedObjectNames();

    void Cancel();
  }

  public interface ISchemaComparison : IStorageComparison
  {
  }

  public interface IDataComparison : IStorageComparison
  {
  }
}
