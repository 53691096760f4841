using System;

namespace Devart.SytaTor.Compare
{
  public class XmlSerializationException : Exception
  {
    public XmlSerializationException(Exception innerException, int lineNumber)
      : base(innerException.Message, innerException)
    {
      LineNumber = lineNumber;
    }

    public int LineNumber { get; private set; }
  }
}
