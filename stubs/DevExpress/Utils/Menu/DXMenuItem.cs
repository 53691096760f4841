// Stand-in for DevExpress.Utils.Menu.DXMenuItem (DevExpress is not served): a context menu item with its caption and click handler.
using System;

namespace DevExpress.Utils.Menu
{
  public partial class DXMenuItem
  {
    public DXMenuItem(string caption, EventHandler click)
    {
      Caption = caption;
      Click += click;
    }

    public event EventHandler Click;

    public string Caption { get; set; }

    public bool Enabled { get; set; } = true;

    public bool Visible { get; set; } = true;

    public bool BeginGroup { get; set; }

    public object Tag { get; set; }

    public void PerformClick()
    {
      Click?.Invoke(this, EventArgs.Empty);
    }
  }
}
