using System.IO;
using Devart.Shell;
using Devart.SytaTor.Compare.ConsoleMode;

namespace Devart.SytaTor.Compare
{
  public class CompareCommandLineProvider
  {
    private readonly IIocContainer container;

    public CompareCommandLineProvider(IIocContainer container)
    {
      this.container = container;
    }

    public void ExportArguments(ComparisonType comparisonType, string fileName, IOptionGroup comparisonOptions, IOptionGroup synchronizationOptions, IStorageComparison comparison)
    {
      CompareCommandLineParameters parameters = new CompareCommandLineParameters
      {
        ComparisonType = comparisonType,
        ComparisonOptions = comparisonOptions,
        SynchronizationOptions = synchronizationOptions,
        SourceProvider = comparison.SourceProvider,
        TargetProvider = comparison.TargetProvider
      };
      CompareCommandLineGenerator generator = new CompareCommandLineGenerator(container, parameters);
      File.WriteAllText(fileName, generator.GetCommandLineText(new[] { "source", "target", "compoptions", "syncoptions" }));
    }
  }
}
