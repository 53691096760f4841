// Stand-in for DevExpress.XtraGrid.Drawing.GridColumnInfoArgs (DevExpress is not served): a column header's place in the layout.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Drawing
{
  public class GridColumnInfoArgs : ObjectInfoArgs
  {
    private readonly GridColumnLayoutInfo info = new GridColumnLayoutInfo();

    public GridColumnInfoArgs(GridColumn column)
    {
      Column = column;
    }

    public GridColumn Column { get; private set; }

    public GridColumnLayoutInfo Info
    {
      get { return info; }
    }
  }

  public class GridColumnLayoutInfo
  {
    public int StartRow { get; set; }

    public int RowCount { get; set; } = 1;

    public bool AllowRightBorder { get; set; } = true;
  }
}
