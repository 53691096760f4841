// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventArgs (DevExpress is not served): a drop-down has closed.
using System;

namespace DevExpress.XtraEditors.Controls
{
  public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

  public class ClosedEventArgs : EventArgs
  {
  }
}
