// Stand-in for DevExpress.Utils.DPI.DpiUtilities (DevExpress is not served): the system DPI.
using System;
using System.Drawing;

namespace DevExpress.Utils.DPI
{
  public class DpiUtilities
  {
    private static readonly DpiUtilities defaultInstance = new DpiUtilities();

    public static DpiUtilities Default
    {
      get { return defaultInstance; }
    }

    public float SystemDPI
    {
      get
      {
        try
        {
          using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            return graphics.DpiX;
        }
        catch (Exception)
        {
          return 96f;
        }
      }
    }
  }
}
