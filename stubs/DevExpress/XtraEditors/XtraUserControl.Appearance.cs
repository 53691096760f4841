// Stand-in for DevExpress.XtraEditors.XtraUserControl.Appearance (DevExpress is not served): the control's appearance settings.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
  public partial class XtraUserControl
  {
    public AppearanceObject Appearance { get; } = new AppearanceObject();
  }
}
