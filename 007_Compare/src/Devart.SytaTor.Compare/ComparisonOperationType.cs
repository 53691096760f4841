namespace Devart.SytaTor.Compare
{
  public enum ComparisonOperationType
  {
    Comparison,
    OpenScriptComparison,
    ScriptComparison,
    CloudComparison,
    SchemaComparison,
    DataComparison,
    Synchronization,
    MergeOperation,
    Describe,
    Compare = Comparison
  }
}
