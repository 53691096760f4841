// Stand-in for DevExpress.XtraEditors.ComboBoxEdit's EditValueChanged, CloseUp and Closed (DevExpress is not served): raised once for each new value when the text or selected item changes and when the drop-down closes.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public partial class ComboBoxEdit
  {
    public event EventHandler EditValueChanged;

    public event CloseUpEventHandler CloseUp;

    public event ClosedEventHandler Closed;

    private object raisedEditValue;

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      RaiseEditValueChanged();
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      RaiseEditValueChanged();
    }

    protected void RaiseEditValueChanged()
    {
      object value = EditValue;
      if (Equals(value, raisedEditValue))
        return;
      raisedEditValue = value;
      EditValueChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnDropDownClosed(EventArgs e)
    {
      base.OnDropDownClosed(e);
      CloseUp?.Invoke(this, new CloseUpEventArgs(EditValue));
      Closed?.Invoke(this, new ClosedEventArgs());
    }
  }
}
