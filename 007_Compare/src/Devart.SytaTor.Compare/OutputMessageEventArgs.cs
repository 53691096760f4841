using System;

namespace Devart.SytaTor.Compare
{
  public class OutputMessageEventArgs : EventArgs
  {
    public OutputMessageEventArgs(string message)
      : this(OutputMessageType.Information, message, false)
    {
    }

    public OutputMessageEventArgs(OutputMessageType messageType, string message, bool isGroupMessage)
    {
      MessageType = messageType;
      Message = message;
      IsGroupMessage = isGroupMessage;
    }

    public OutputMessageType MessageType { get; private set; }

    public string Message { get; private set; }

    public bool IsGroupMessage { get; private set; }
  }
}
