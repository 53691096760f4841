namespace Devart.SytaTor.SqlComplete.Core.SyntaxContexts
{
  public enum MemberModifier
  {
    None,
    Instance,
    Static
  }
}
