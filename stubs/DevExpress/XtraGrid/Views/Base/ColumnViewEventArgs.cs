// Stand-in for the DevExpress.XtraGrid.Views.Base event arguments (DevExpress is not served): a focused-column change, an invalid row, a custom column sort.
using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

  public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

  public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

  public class FocusedColumnChangedEventArgs : EventArgs
  {
    public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
    {
      PrevFocusedColumn = prevFocusedColumn;
      FocusedColumn = focusedColumn;
    }

    public GridColumn PrevFocusedColumn { get; private set; }

    public GridColumn FocusedColumn { get; private set; }
  }

  public class InvalidRowExceptionEventArgs : EventArgs
  {
    public InvalidRowExceptionEventArgs(int rowHandle, Exception exception)
    {
      RowHandle = rowHandle;
      Exception = exception;
      ExceptionMode = ExceptionMode.DisplayError;
    }

    public int RowHandle { get; private set; }

    public Exception Exception { get; private set; }

    public ExceptionMode ExceptionMode { get; set; }
  }

  public partial class CustomColumnSortEventArgs : EventArgs
  {
    public CustomColumnSortEventArgs(GridColumn column, int listSourceRowIndex1, int listSourceRowIndex2, object value1, object value2)
    {
      Column = column;
      ListSourceRowIndex1 = listSourceRowIndex1;
      ListSourceRowIndex2 = listSourceRowIndex2;
      Value1 = value1;
      Value2 = value2;
    }

    public GridColumn Column { get; private set; }

    public int ListSourceRowIndex1 { get; private set; }

    public int ListSourceRowIndex2 { get; private set; }

    public object Value1 { get; private set; }

    public object Value2 { get; private set; }

    public int Result { get; set; }

    public bool Handled { get; set; }
  }
}
