// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo.Bounds (DevExpress is not served): the view's client area.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public partial class GridViewInfo
  {
    public Rectangle Bounds
    {
      get { return ClientBounds; }
    }
  }
}
