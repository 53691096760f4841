// Stand-in for DevExpress.XtraEditors.Controls.CloseUpEventArgs (DevExpress is not served): the value a closing drop-down hands back.
using System;

namespace DevExpress.XtraEditors.Controls
{
  public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

  public class CloseUpEventArgs : EventArgs
  {
    public CloseUpEventArgs(object value)
    {
      Value = value;
    }

    public object Value { get; set; }
  }
}
