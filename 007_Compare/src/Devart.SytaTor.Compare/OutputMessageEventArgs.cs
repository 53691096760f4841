using System;

namespace Devart.SytaTor.Compare
{
  public class OutputMessageEventArgs : EventArgs
  {
    public OutputMessageEventArgs(string message)
    {
      Message = message;
    }

    public string Message { get; private set; }
  }
}
