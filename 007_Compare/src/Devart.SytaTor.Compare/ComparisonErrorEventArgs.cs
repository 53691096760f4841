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

    public string ErrorMessage
    {
      get { return Error.Message; }
    }

    public bool Handled { get; set; }

    public ErrorAction Action { get; set; }
  }
}
