// Stand-in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs (DevExpress is not served): the value an in-place editor is about to post, with the handler's verdict and error text.
using System;

namespace DevExpress.XtraEditors.Controls
{
  public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

  public class BaseContainerValidateEditorEventArgs : EventArgs
  {
    public BaseContainerValidateEditorEventArgs(object value)
    {
      Value = value;
      Valid = true;
    }

    public object Value { get; set; }

    public bool Valid { get; set; }

    public string ErrorText { get; set; }
  }
}
