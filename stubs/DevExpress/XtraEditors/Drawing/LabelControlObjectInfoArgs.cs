// Stand-in for DevExpress.XtraEditors.Drawing.LabelControlObjectInfoArgs (DevExpress is not served): what a label painter draws, taken from a view info.
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
  public class LabelControlObjectInfoArgs
  {
    public void Assign(LabelControlViewInfo viewInfo)
    {
    }
  }
}
