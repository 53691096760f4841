// Stand-in for DevExpress.XtraEditors.BaseControl (DevExpress is not served): a WinForms control whose accessibility object comes from its DevExpress accessible when one is set.
using System.Windows.Forms;
using DevExpress.Accessibility;

namespace DevExpress.XtraEditors
{
  public class BaseControl : Control
  {
    private BaseAccessible dxAccessible;

    protected override AccessibleObject CreateAccessibilityInstance()
    {
      return dxAccessible != null ? dxAccessible.Accessible : base.CreateAccessibilityInstance();
    }
  }
}
