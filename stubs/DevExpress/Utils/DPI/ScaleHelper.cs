// Stand-in for DevExpress.Utils.DPI.ScaleHelper (DevExpress is not served): scales sizes from 96 DPI to a control's or the system's DPI.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.DPI
{
  public class ScaleHelper
  {
    private const float DefaultDpi = 96f;

    private readonly float scaleX;

    private readonly float scaleY;

    private ScaleHelper(float dpiX, float dpiY)
    {
      scaleX = dpiX / DefaultDpi;
      scaleY = dpiY / DefaultDpi;
    }

    public static ScaleHelper CreateScaleHelperByDPI(Control control)
    {
      if (control == null)
        throw new ArgumentNullException(nameof(control));
      using (Graphics graphics = control.CreateGraphics())
        return new ScaleHelper(graphics.DpiX, graphics.DpiY);
    }

    public static ScaleHelper CreateScaleHelperByDPI(float dpi)
    {
      return new ScaleHelper(dpi, dpi);
    }

    public SizeF ScaleFactor
    {
      get { return new SizeF(scaleX, scaleY); }
    }

    public int ScaleHorizontal(int value)
    {
      return (int)Math.Round(value * scaleX);
    }

    public int ScaleVertical(int value)
    {
      return (int)Math.Round(value * scaleY);
    }
  }
}
