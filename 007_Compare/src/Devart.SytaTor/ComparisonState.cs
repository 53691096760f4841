namespace Devart.SytaTor
{
  public enum ComparisonState
  {
    Unknown,
    Match,
    Identical = Match,
    Different,
    Source,
    Target,
    Superseded,
    SourceOnly = Source,
    TargetOnly = Target,
    Insert = Source,
    Delete = Target,
    Change = Different
  }
}
