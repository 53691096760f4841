namespace Devart.SytaTor.SqlComplete.Core
{
  public enum SqlCompleteFeature
  {
    CodeCompletion,
    ParameterInfo,
    QuickInfo,
    Highlight,
    SmartTag
  }
}
