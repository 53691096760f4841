namespace Devart.SytaTor.Compare
{
  public enum ErrorAction
  {
    CancelMapping,
    RetryMapping,
    SkipObject,
    ContinueMapping
  }
}
