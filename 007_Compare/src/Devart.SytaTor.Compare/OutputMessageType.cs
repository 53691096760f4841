namespace Devart.SytaTor.Compare
{
  public enum OutputMessageType
  {
    Information,
    Start,
    Finish
  }
}
