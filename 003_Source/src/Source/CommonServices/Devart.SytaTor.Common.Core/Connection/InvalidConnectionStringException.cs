using System;

namespace Devart.SytaTor
{
  public class InvalidConnectionStringException : Exception
  {
    public InvalidConnectionStringException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
