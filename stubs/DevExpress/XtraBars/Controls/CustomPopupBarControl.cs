// Stand-in for DevExpress.XtraBars.Controls.CustomPopupBarControl (DevExpress is not served): the items of a drop-down and the form that shows them.
using DevExpress.XtraBars.Forms;

namespace DevExpress.XtraBars.Controls
{
  public class CustomPopupBarControl
  {
    public string AccessibleName { get; set; }

    public SubMenuControlForm Form { get; internal set; }
  }
}
