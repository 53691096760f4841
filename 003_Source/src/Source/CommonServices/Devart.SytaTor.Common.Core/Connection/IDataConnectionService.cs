namespace Devart.SytaTor
{
  public interface IDataConnectionService
  {
    IDataConnection FindConnection(IDataConnectionModel connectionModel);
  }
}
