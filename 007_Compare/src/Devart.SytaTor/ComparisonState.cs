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
    Match = Identical,
    SourceOnly = Source,
    TargetOnly = Target
  }
}
