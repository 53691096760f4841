// Stand-in for DevExpress.XtraEditors.Drawing.SpinButtonObjectInfoArgs (DevExpress is not served): the pair of spin buttons of a spin editor.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Drawing
{
  public class SpinButtonObjectInfoArgs : ObjectInfoArgs
  {
  }
}
