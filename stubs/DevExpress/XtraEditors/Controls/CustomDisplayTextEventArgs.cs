// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs (DevExpress is not served): the text an editor shows for its value.
using System;

namespace DevExpress.XtraEditors.Controls
{
  public class CustomDisplayTextEventArgs : EventArgs
  {
    public CustomDisplayTextEventArgs(object value, string displayText)
    {
      Value = value;
      DisplayText = displayText;
    }

    public object Value { get; private set; }

    public string DisplayText { get; set; }
  }

  public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}
