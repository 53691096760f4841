namespace Devart.SytaTor
{
  public class ServerLocation : IServerLocation
  {
    public ServerLocation(IDataConnectionSupport connection)
    {
      Connection = connection;
    }

    public IDataConnectionSupport Connection { get; private set; }
  }
}
