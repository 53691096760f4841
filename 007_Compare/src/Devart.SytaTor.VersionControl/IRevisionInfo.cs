namespace Devart.SytaTor.VersionControl
{
  public interface IRevisionInfo
  {
    string RevisionId { get; }
  }
}
