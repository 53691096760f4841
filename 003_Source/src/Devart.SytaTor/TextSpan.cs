namespace Devart.SytaTor
{
  public struct TextSpan
  {
  }
}
