// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (DevExpress is not served): the headers of the visible columns laid out left to right, and the part of a range outside the fixed columns.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public partial class GridViewInfo
  {
    public IEnumerable<GridColumnInfoArgs> ColumnsInfo
    {
      get
      {
        int x = ViewRects.Rows.X;
        foreach (GridColumn column in View.VisibleColumns)
        {
          yield return new GridColumnInfoArgs(column) { Bounds = new Rectangle(x, 0, column.Width, ColumnRowHeight) };
          x += column.Width;
        }
      }
    }

    public Rectangle UpdateFixedRange(Rectangle bounds)
    {
      return bounds;
    }
  }
}
