namespace Devart.SytaTor.VersionControl
{
  public enum VersionControlType
  {
    Unknown,
    DevartVersioning
  }
}
