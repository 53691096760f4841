using System;

namespace Devart.SytaTor.Compare
{
  public class ComparisonErrorEventArgs : EventArgs
  {
    public ComparisonErrorEventArgs(Exception error, string statement)
    {
      Error = error;
      Statement = statement;
    }

    public Exception Error { get; private set; }

    public string Statement { get; private set; }

    public bool Ignore { get; set; }
  }
}
