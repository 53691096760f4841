namespace Devart.SytaTor.SqlComplete.Core.SyntaxContexts
{
  public enum RelativePosition
  {
    Before,
    After
  }
}
