namespace Devart.SytaTor.Compare
{
  public enum ProcessType
  {
    Connect,
    Describe,
    Store
  }
}
