// Stand-in for the DevExpress.XtraGrid.Views.Base event arguments (DevExpress is not served): a changed cell value, a column display text, a focused-row change.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

  public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

  public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

  public class CellValueChangedEventArgs : EventArgs
  {
    public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
    {
      RowHandle = rowHandle;
      Column = column;
      Value = value;
    }

    public int RowHandle { get; private set; }

    public GridColumn Column { get; private set; }

    public object Value { get; private set; }
  }

  public partial class CustomColumnDisplayTextEventArgs : EventArgs
  {
    public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int rowHandle)
    {
      Column = column;
      Value = value;
      DisplayText = displayText;
      RowHandle = rowHandle;
    }

    public GridColumn Column { get; private set; }

    public object Value { get; private set; }

    public string DisplayText { get; set; }

    public int RowHandle { get; private set; }
  }

  public class FocusedRowChangedEventArgs : EventArgs
  {
    public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
    {
      PrevFocusedRowHandle = prevFocusedRowHandle;
      FocusedRowHandle = focusedRowHandle;
    }

    public int PrevFocusedRowHandle { get; private set; }

    public int FocusedRowHandle { get; private set; }
  }
}
