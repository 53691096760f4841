// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfo and GridDataRowInfo (DevExpress is not served): a row's place in the layout.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public class GridRowInfo
  {
    public GridRowInfo(GridViewInfo viewInfo, int rowHandle, int level)
    {
      ViewInfo = viewInfo;
      RowHandle = rowHandle;
      Level = level;
    }

    public GridViewInfo ViewInfo { get; private set; }

    public int RowHandle { get; private set; }

    public int Level { get; private set; }

    public Rectangle Bounds { get; set; }
  }

  public class GridDataRowInfo : GridRowInfo
  {
    private readonly List<GridCellInfo> cells = new List<GridCellInfo>();

    public GridDataRowInfo(GridViewInfo viewInfo, int rowHandle, int level) : base(viewInfo, rowHandle, level)
    {
      RowLineHeight = viewInfo.View.GridControl != null ? viewInfo.View.GridControl.RowTemplateHeight : 20;
    }

    public int RowLineHeight { get; set; }

    public List<GridCellInfo> Cells
    {
      get { return cells; }
    }
  }
}
