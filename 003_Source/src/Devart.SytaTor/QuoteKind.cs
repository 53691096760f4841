namespace Devart.SytaTor
{
  public enum QuoteKind
  {
    Always
  }
}
