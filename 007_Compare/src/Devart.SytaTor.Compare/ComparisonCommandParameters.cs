using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
  public class ComparisonCommandParameters
  {
    public IDataConnection SourceConnection { get; set; }

    public string SourceSchema { get; set; }

    public string SourceScriptsFolder { get; set; }

    public IRepositoryInfo SourceRepositoryInfo { get; set; }

    public string SourceRevisionId { get; set; }

    public IDataConnection TargetConnection { get; set; }

    public string TargetSchema { get; set; }

    public string TargetScriptsFolder { get; set; }

    public IRepositoryInfo TargetRepositoryInfo { get; set; }

    public string TargetRevisionId { get; set; }
  }
}
