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

    public object Data { get; set; }

    public double Progress
    {
      get { return Total > 0 ? Position * 100.0 / Total : 0; }
    }
  }
}
