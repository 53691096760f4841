// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (DevExpress is not served): a cell's row, column, bounds and editor info.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public partial class GridCellInfo
  {
    public AppearanceObject Appearance { get; set; } = new AppearanceObject();

    public GridColumnInfoArgs ColumnInfo { get; set; }

    public GridDataRowInfo RowInfo { get; set; }

    public BaseEditViewInfo ViewInfo { get; set; }

    public Rectangle Bounds { get; set; }

    public Rectangle CellValueRect { get; set; }

    public object CellValue
    {
      get { return ViewInfo != null ? ViewInfo.EditValue : null; }
    }
  }
}
