// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs (DevExpress is not served): an invalid editor value and the error text shown for it.
using System;

namespace DevExpress.XtraEditors.Controls
{
  public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

  public class InvalidValueExceptionEventArgs : EventArgs
  {
    public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value)
    {
      ErrorText = errorText;
      Exception = exception;
      Value = value;
    }

    public string ErrorText { get; set; }

    public Exception Exception { get; private set; }

    public object Value { get; private set; }
  }
}
