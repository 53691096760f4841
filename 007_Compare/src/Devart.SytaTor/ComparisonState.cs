namespace Devart.SytaTor
{
  public enum ComparisonState
  {
    Unknown,
    Identical,
    Different,
    Source,
    Target,
    Insert = Source,
    Delete = Target,
    Change = Different
  }
}
