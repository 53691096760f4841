namespace Devart.SytaTor.Compare
{
  public interface IDataDirectSynchronizationStrategy : IDataSynchronizationStrategy
  {
  }
}
