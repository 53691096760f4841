using System;

namespace Devart.SytaTor
{
  public class ProgressEventArgs : EventArgs
  {
    public ProgressEventArgs(int position, int total)
    {
      Position = position;
      Total = total;
    }

    public int Position { get; private set; }

    public int Total { get; private set; }
  }
}
