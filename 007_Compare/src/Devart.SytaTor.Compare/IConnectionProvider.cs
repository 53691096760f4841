namespace Devart.SytaTor.Compare
{
  public interface IConnectionProvider
  {
    IDataConnectionSupport ConnectionSupport { get; }
  }
}
