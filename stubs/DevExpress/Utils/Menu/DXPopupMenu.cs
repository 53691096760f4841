// Stand-in for DevExpress.Utils.Menu.DXPopupMenu (DevExpress is not served): a context menu's items, shown as a WinForms context menu strip.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
  public class DXPopupMenu
  {
    private readonly List<DXMenuItem> items = new List<DXMenuItem>();

    public List<DXMenuItem> Items
    {
      get { return items; }
    }

    internal ContextMenuStrip CreateContextMenuStrip()
    {
      var strip = new ContextMenuStrip();
      foreach (DXMenuItem item in items)
      {
        DXMenuItem source = item;
        var menuItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled, Visible = item.Visible };
        menuItem.Click += (sender, e) => source.PerformClick();
        if (item.BeginGroup && strip.Items.Count > 0)
          strip.Items.Add(new ToolStripSeparator());
        strip.Items.Add(menuItem);
      }
      strip.Closed += (sender, e) => strip.BeginInvoke(new MethodInvoker(strip.Dispose));
      return strip;
    }

    public void ShowPopup(Control control, Point point)
    {
      if (items.Count > 0)
        CreateContextMenuStrip().Show(control, point);
    }
  }
}
