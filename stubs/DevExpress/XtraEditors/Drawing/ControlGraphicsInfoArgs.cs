// Stand-in for DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs (DevExpress is not served): what a painter draws on, and with which view info.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
  public class ControlGraphicsInfoArgs
  {
    public ControlGraphicsInfoArgs(BaseStyleControlViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
    {
      ViewInfo = viewInfo;
      Cache = cache;
      Bounds = bounds;
    }

    public BaseStyleControlViewInfo ViewInfo { get; private set; }

    public GraphicsCache Cache { get; private set; }

    public Rectangle Bounds { get; private set; }

    public Graphics Graphics
    {
      get { return Cache.Graphics; }
    }
  }
}
