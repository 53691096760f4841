using System;
using System.IO;

namespace Devart.SytaTor.Compare
{
  public class DataFileSynchronizationStrategy : DataScriptSynchronizationStrategy
  {
    public string FileName { get; set; }

    public Func<string, string> TryGetSynchronizationFile { get; set; }

    public override void Synchronize(DataSynchronization synchronization)
    {
      using (StreamWriter writer = new StreamWriter(FileName))
        synchronization.Synchronize(SynchronizeType.File, writer);
    }
  }
}
