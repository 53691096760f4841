namespace Devart.SytaTor
{
  public enum SynchronizeType
  {
    Direct,
    Editor,
    File
  }
}
