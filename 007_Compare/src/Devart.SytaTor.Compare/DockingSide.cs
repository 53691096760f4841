namespace Devart.SytaTor.Compare
{
  public enum DockingSide
  {
    Left,
    Top,
    Right,
    Bottom
  }
}
