// Stand-in for DevExpress.XtraBars.Forms.SubMenuControlForm (DevExpress is not served): the drop-down window of a popup menu or sub-menu.
using System.Windows.Forms;
using DevExpress.XtraBars.Controls;

namespace DevExpress.XtraBars.Forms
{
  public class SubMenuControlForm : ContextMenuStrip
  {
    public SubMenuControlForm(BarManager manager, CustomPopupBarControl control)
    {
      AccessibleName = control.AccessibleName;
    }
  }
}
