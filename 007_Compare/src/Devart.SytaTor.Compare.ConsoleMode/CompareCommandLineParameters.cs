using Devart.Shell;

namespace Devart.SytaTor.Compare.ConsoleMode
{
  public class CompareCommandLineParameters : BaseCommandLineParameters
  {
    public CompareCommandLineParameters()
    {
      ReportOptionGroup = new ComparisonReportOptionGroup();
    }

    public ComparisonType ComparisonType { get; set; }

    public IMetadataProvider SourceProvider { get; set; }

    public IMetadataProvider TargetProvider { get; set; }

    public IOptionGroup ComparisonOptions { get; set; }

    public IOptionGroup SynchronizationOptions { get; set; }

    public IOptionGroup DefaultComparisonOptions { get; set; }

    public IOptionGroup DefaultSynchronizationOptions { get; set; }

    public SynchronizeType SynchronizeType { get; set; }

    public ComparisonReportOptionGroup ReportOptionGroup { get; set; }

    public object SchemasMap { get; set; }

    public string CompFile { get; set; }

    public string ReportFile { get; set; }

    public string SyncFile { get; set; }

    public string LogFile { get; set; }

    public string ObjectFilterFile { get; set; }

    public string ArgFile { get; set; }
  }
}
