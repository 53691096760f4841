// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs (DevExpress is not served): a cell being drawn by the program's code.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

  public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
  {
    public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText, object cell)
      : base(cache, bounds, appearance)
    {
      RowHandle = rowHandle;
      Column = column;
      CellValue = cellValue;
      DisplayText = displayText;
      Cell = cell;
    }

    public int RowHandle { get; private set; }

    public GridColumn Column { get; private set; }

    public object CellValue { get; private set; }

    public string DisplayText { get; set; }

    public object Cell { get; private set; }
  }
}
