namespace Devart.SytaTor
{
  public class ServerLocation : IServerLocation
  {
    public ServerLocation(IDataConnectionSupport connection, SchemaType schemaType)
    {
      Connection = connection;
      SchemaType = schemaType;
    }

    public IDataConnectionSupport Connection { get; private set; }

    public SchemaType SchemaType { get; private set; }
  }
}
