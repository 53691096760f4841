namespace Devart.SytaTor
{
  public enum ConnectionCreationOptions
  {
    Default
  }
}
