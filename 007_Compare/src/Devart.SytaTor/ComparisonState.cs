namespace Devart.SytaTor
{
  public enum ComparisonState
  {
    Unknown,
    Identical,
    Different,
    Source,
    Target,
    Superseded,
    Equal = Identical,
    Match = Identical,
    SourceOnly = Source,
    TargetOnly = Target,
    Insert = Source,
    Delete = Target,
    Change = Different
  }
}
