// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventArgs (DevExpress is not served): an editor value about to change, which can be cancelled.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
  public class ChangingEventArgs : CancelEventArgs
  {
    public ChangingEventArgs(object oldValue, object newValue)
    {
      OldValue = oldValue;
      NewValue = newValue;
    }

    public object OldValue { get; private set; }

    public object NewValue { get; set; }
  }
}
