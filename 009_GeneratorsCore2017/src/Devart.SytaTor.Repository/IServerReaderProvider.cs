namespace Devart.SytaTor.Repository
{
  public interface IServerReaderProvider
  {
    void PrepareReaders(IDataConnectionSupport connection, IServerReaderContext context);

    void FillReaders(IServerReaderContext context);

    IDbObjectModel GetServerModel(ILocation location);
  }
}
