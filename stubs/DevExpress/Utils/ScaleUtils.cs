// Stand-in for DevExpress.Utils.ScaleUtils (DevExpress is not served): the system DPI scale factor.
using System.Drawing;
using DevExpress.Utils.DPI;

namespace DevExpress.Utils
{
  public static class ScaleUtils
  {
    public static SizeF ScaleFactor
    {
      get { return ScaleHelper.CreateScaleHelperByDPI(DpiUtilities.Default.SystemDPI).ScaleFactor; }
    }
  }
}
