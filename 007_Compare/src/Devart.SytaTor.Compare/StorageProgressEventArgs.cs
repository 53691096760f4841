using System;

namespace Devart.SytaTor.Compare
{
  public class StorageProgressEventArgs : EventArgs
  {
    public StorageProgressEventArgs(ProcessType type, double progress)
    {
      Type = type;
      Progress = progress;
    }

    public ProcessType Type { get; private set; }

    public double Progress { get; private set; }
  }
}
