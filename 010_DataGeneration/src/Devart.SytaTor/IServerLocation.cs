namespace Devart.SytaTor
{
  public interface IServerLocation : ILocation
  {
    IDataConnectionSupport Connection { get; }
  }
}
