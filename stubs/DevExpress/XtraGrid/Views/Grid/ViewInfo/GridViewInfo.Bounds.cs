// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (DevExpress is not served): the view's bounds and whether its rows overflow them.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public partial class GridViewInfo
  {
    public Rectangle Bounds
    {
      get { return ClientBounds; }
    }

    public ScrollBarPresence VScrollBarPresence
    {
      get { return View.DataRowCount * System.Math.Max(View.RowHeight, 20) > ClientBounds.Height ? ScrollBarPresence.Visible : ScrollBarPresence.Hidden; }
    }
  }
}
