using System;

namespace Devart.SytaTor.Compare
{
  public class ComparisonProgressEventArgs : EventArgs
  {
    public ComparisonProgressEventArgs(int taskIndex)
    {
      TaskIndex = taskIndex;
    }

    public int TaskIndex { get; private set; }

    public DescribeProgressEventArgs SourceDescribeInfo { get; set; }

    public DescribeProgressEventArgs TargetDescribeInfo { get; set; }

    public string ProcessingObject { get; set; }

    public string ObjectStatus { get; set; }

    public long ObjectsCount { get; set; }

    public long ObjectsProcessed { get; set; }

    public double Progress { get; set; }
  }
}
