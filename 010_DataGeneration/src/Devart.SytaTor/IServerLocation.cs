namespace Devart.SytaTor
{
  public interface IServerLocation : ILocation
  {
    IDataConnectionSupport Connection { get; }

    SchemaType SchemaType { get; }
  }
}
