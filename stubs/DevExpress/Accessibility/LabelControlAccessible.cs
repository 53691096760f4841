// Stand-in for DevExpress.Accessibility.LabelControlAccessible (DevExpress is not served): the accessible object of a LabelControl.
using DevExpress.XtraEditors;

namespace DevExpress.Accessibility
{
  public class LabelControlAccessible : BaseAccessible
  {
    public LabelControlAccessible(LabelControl owner)
    {
    }
  }
}
