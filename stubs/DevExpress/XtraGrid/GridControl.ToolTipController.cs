// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): the tool tip controller that shows the grid's hints.
using DevExpress.Utils;

namespace DevExpress.XtraGrid
{
  public partial class GridControl
  {
    public ToolTipController ToolTipController { get; set; }
  }
}
