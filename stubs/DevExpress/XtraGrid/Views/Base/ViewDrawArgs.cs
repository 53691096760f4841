// Stand-in for DevExpress.XtraGrid.Views.Base.ViewDrawArgs (DevExpress is not served): the graphics, view info and bounds a view is drawn with.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
  public class ViewDrawArgs
  {
    public ViewDrawArgs(GraphicsCache cache, BaseViewInfo viewInfo, Rectangle bounds)
    {
      Cache = cache;
      ViewInfo = viewInfo;
      Bounds = bounds;
    }

    public GraphicsCache Cache { get; private set; }

    public BaseViewInfo ViewInfo { get; private set; }

    public Rectangle Bounds { get; private set; }
  }
}
