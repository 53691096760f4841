// Stand-in for DevExpress.XtraBars.BarManagerProperties (DevExpress is not served): the bar settings of a controller.
using System.Drawing;

namespace DevExpress.XtraBars
{
  public class BarManagerProperties
  {
    public bool ScaleIcons { get; set; } = true;

    public bool AllowLinkLighting { get; set; } = true;

    public int MostRecentItemsPercent { get; set; }

    public Size DefaultGlyphSize { get; set; } = new Size(16, 16);

    public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
  }
}
