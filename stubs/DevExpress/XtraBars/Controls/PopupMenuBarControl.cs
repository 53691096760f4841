// Stand-in for DevExpress.XtraBars.Controls.PopupMenuBarControl (DevExpress is not served): the items of a popup menu.
namespace DevExpress.XtraBars.Controls
{
  public class PopupMenuBarControl : CustomPopupBarControl
  {
  }
}
