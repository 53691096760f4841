// Stand-in for DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter (DevExpress is not served): draws over a grid view; rows are drawn by the grid control.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
  public class GridPainter : BaseViewPainter
  {
    public GridPainter(GridView view) : base(view)
    {
    }

    public GridView View
    {
      get { return (GridView) BaseView; }
    }
  }
}
