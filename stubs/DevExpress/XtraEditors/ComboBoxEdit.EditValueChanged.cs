// Stand-in for DevExpress.XtraEditors.ComboBoxEdit's EditValueChanged, CloseUp and Closed (DevExpress is not served): raised when the text or selected item changes and when the drop-down closes.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public partial class ComboBoxEdit
  {
    public event EventHandler EditValueChanged;

    public event CloseUpEventHandler CloseUp;

    public event ClosedEventHandler Closed;

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      EditValueChanged?.Invoke(this, e);
    }

    protected override void OnDropDownClosed(EventArgs e)
    {
      base.OnDropDownClosed(e);
      CloseUp?.Invoke(this, new CloseUpEventArgs(EditValue));
      Closed?.Invoke(this, new ClosedEventArgs());
    }
  }
}
