using System;

namespace Devart.SytaTor.Compare
{
  public class MessageErrorEventArgs : EventArgs
  {
    public MessageErrorEventArgs(string errorMessage)
    {
      ErrorMessage = errorMessage;
    }

    public string ErrorMessage { get; private set; }
  }
}
