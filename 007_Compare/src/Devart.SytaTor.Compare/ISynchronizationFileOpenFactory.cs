namespace Devart.SytaTor.Compare
{
  public interface ISynchronizationFileOpenFactory
  {
    ISynchronizationFileOpenStrategy CreateFileOpenStrategy(SynchronizeType synchronizeType);
  }
}
