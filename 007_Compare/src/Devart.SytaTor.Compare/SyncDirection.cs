namespace Devart.SytaTor.Compare
{
  public enum SyncDirection
  {
    Left,
    Right,
    SourceToTarget = Left,
    TargetToSource = Right
  }
}
