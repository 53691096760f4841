using System.IO;

namespace Devart.SytaTor.Compare
{
  public class DataScriptFolderSynchronizationStrategy : DataSynchronizationStrategy
  {
    public override void Synchronize(DataSynchronization synchronization)
    {
      string folder = ((IScriptFolderMetadataProvider)TargetProvider).FolderPath;
      using (StreamWriter writer = new StreamWriter(Path.Combine(folder, synchronization.GetSynchronizationFileName(true) + ".sql")))
        synchronization.Synchronize(SynchronizeType.File, writer);
    }
  }
}
