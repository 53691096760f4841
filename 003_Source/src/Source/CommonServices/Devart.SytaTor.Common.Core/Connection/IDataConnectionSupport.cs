namespace Devart.SytaTor
{
  public interface IDataConnectionSupport
  {
    IDataConnection DataConnection { get; }
  }
}
