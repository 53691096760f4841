// Stand-in for DevExpress.XtraEditors.Controls.EditorValueException (DevExpress is not served): an editor value that could not be accepted, with its source exception.
using System;

namespace DevExpress.XtraEditors.Controls
{
  public class EditorValueException : Exception
  {
    public EditorValueException(Exception sourceException, string message) : base(message)
    {
      SourceException = sourceException;
    }

    public Exception SourceException { get; private set; }
  }
}
