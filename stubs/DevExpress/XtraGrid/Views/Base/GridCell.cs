// Stand-in for DevExpress.XtraGrid.Views.Base.GridCell (DevExpress is not served): a cell by row handle and column.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public class GridCell
  {
    public GridCell(int rowHandle, GridColumn column)
    {
      RowHandle = rowHandle;
      Column = column;
    }

    public int RowHandle { get; private set; }

    public GridColumn Column { get; private set; }

    public override bool Equals(object obj)
    {
      var other = obj as GridCell;
      return other != null && other.RowHandle == RowHandle && other.Column == Column;
    }

    public override int GetHashCode()
    {
      return RowHandle ^ (Column != null ? Column.GetHashCode() : 0);
    }
  }
}
