// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): cell-range selection (the rows of the range and the focused cell), a header repaint, the editor of the focused cell, the column customization at its default place.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
    {
      for (int rowHandle = startRowHandle; rowHandle <= endRowHandle; rowHandle++)
        SelectRow(rowHandle);
      FocusedRowHandle = startRowHandle;
      FocusedColumn = startColumn;
    }

    public void InvalidateColumnHeader(GridColumn column)
    {
      GridControl?.Invalidate();
    }

    public void ShowEditor()
    {
      GridControl?.ShowEditor(this);
    }

    public void ColumnsCustomization()
    {
      ColumnsCustomization(System.Drawing.Point.Empty);
    }
  }
}
