namespace Devart.SytaTor
{
  public enum ComparisonState
  {
    Unknown,
    Equal,
    Identical = Equal,
    Different,
    Source,
    Target,
    Superseded,
    Match = Identical,
    SourceOnly = Source,
    TargetOnly = Target
  }
}
