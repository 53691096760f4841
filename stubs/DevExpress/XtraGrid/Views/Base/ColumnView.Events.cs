// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress is not served): the focused-column, row-count, invalid-row and custom-sort events.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class ColumnView
  {
    public event FocusedColumnChangedEventHandler FocusedColumnChanged;

    public event EventHandler RowCountChanged;

    public event InvalidRowExceptionEventHandler InvalidRowException;

    public event CustomColumnSortEventHandler CustomColumnSort;

    private void SetFocusedColumn(GridColumn column)
    {
      GridColumn old = FocusedColumn;
      focusedColumn = column;
      if (old != column)
        FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(old, column));
    }

    protected virtual void RaiseInvalidRowException(InvalidRowExceptionEventArgs e)
    {
      InvalidRowException?.Invoke(this, e);
    }

    private int CompareRowValues(GridColumn column, int listIndex1, int listIndex2, object value1, object value2)
    {
      if (CustomColumnSort != null)
      {
        CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, listIndex1, listIndex2, value1, value2) { RowObject1 = list[listIndex1], RowObject2 = list[listIndex2] };
        CustomColumnSort(this, e);
        if (e.Handled)
          return e.Result;
      }
      return CompareValues(value1, value2);
    }
  }
}
