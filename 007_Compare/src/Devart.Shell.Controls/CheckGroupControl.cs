using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Devart.Shell.Controls
{
  public class CheckGroupControl : GroupControl
  {
    private readonly CheckBox checkBox = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(8, 0) };

    public CheckGroupControl()
    {
      Controls.Add(checkBox);
      checkBox.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, e);
    }

    public event EventHandler CheckedChanged;

    public bool Checked
    {
      get { return checkBox.Checked; }
      set { checkBox.Checked = value; }
    }

    public bool CheckEditEnabled
    {
      get { return checkBox.Enabled; }
      set { checkBox.Enabled = value; }
    }

    public CheckStyles CheckStyle { get; set; }

    public override string Text
    {
      get { return checkBox.Text; }
      set { checkBox.Text = value; }
    }
  }
}
