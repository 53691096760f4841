// Stand-in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs (DevExpress is not served): the value an in-place editor is about to post, its validity and error text.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
  public class BaseContainerValidateEditorEventArgs : CancelEventArgs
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
