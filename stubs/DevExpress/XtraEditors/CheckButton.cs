// Stand-in for DevExpress.XtraEditors.CheckButton (DevExpress is not served): a push button that stays pressed while checked.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DevExpress.XtraEditors
{
  public class CheckButton : BaseControl
  {
    private bool isChecked;

    public bool Checked
    {
      get { return isChecked; }
      set
      {
        if (isChecked == value)
          return;
        isChecked = value;
        Invalidate();
        CheckedChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    public event EventHandler CheckedChanged;

    protected override void OnClick(EventArgs e)
    {
      Checked = !Checked;
      base.OnClick(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, Text, Font, Focused, Checked ? PushButtonState.Pressed : Enabled ? PushButtonState.Normal : PushButtonState.Disabled);
      base.OnPaint(e);
    }
  }
}
