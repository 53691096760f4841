using System;

namespace Devart.SytaTor.Compare
{
  public class DescribeProgressEventArgs : EventArgs
  {
    public int Position { get; set; }

    public string GroupName { get; set; }

    public string SubGroupName { get; set; }

    public string ObjectName { get; set; }

    public int IndexFrom { get; set; }

    public int IndexTo { get; set; }
  }
}
