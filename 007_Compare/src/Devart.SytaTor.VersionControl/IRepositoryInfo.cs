namespace Devart.SytaTor.VersionControl
{
  public interface IRepositoryInfo
  {
    VersionControlType VersionControl { get; }
  }
}
