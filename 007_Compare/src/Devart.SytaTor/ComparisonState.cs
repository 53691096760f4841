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
    Inconsistent,
    ConflictSource,
    ConflictTarget,
    All,
    Match = Identical,
    SourceOnly = Source,
    TargetOnly = Target,
    OnlyInSource = Source,
    Insert = Source,
    Delete = Target,
    Change = Different,
    Equal = Identical,
    FinalResult = All,
    OnlySource = Source,
    OnlyTarget = Target
  }
}
