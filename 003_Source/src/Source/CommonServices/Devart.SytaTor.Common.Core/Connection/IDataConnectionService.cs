namespace Devart.SytaTor
{
  public interface IDataConnectionService
  {
    IDataConnection FindConnection(IDataConnectionModel connectionModel);

    IDataConnection GetDefaultConnection(System.Guid provider);
  }
}
