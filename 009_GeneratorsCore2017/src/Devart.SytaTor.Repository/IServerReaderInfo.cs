namespace Devart.SytaTor.Repository
{
  public interface IServerReaderInfo
  {
    IDbObjectModel Model { get; }
  }
}
