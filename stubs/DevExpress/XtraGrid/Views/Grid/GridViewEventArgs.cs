// Stand-in for the DevExpress.XtraGrid.Views.Grid event arguments (DevExpress is not served): a cell click and a context menu about to show.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
  public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

  public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

  public enum GridMenuType
  {
    User,
    Summary,
    Column,
    Group,
    Row
  }

  public class RowCellClickEventArgs : DXMouseEventArgs
  {
    public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
      : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
    {
      RowHandle = rowHandle;
      Column = column;
    }

    public int RowHandle { get; private set; }

    public GridColumn Column { get; private set; }
  }

  public class PopupMenuShowingEventArgs : System.EventArgs
  {
    public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, Point point, GridHitInfo hitInfo)
    {
      MenuType = menuType;
      Menu = menu;
      Point = point;
      HitInfo = hitInfo;
      Allow = true;
    }

    public GridMenuType MenuType { get; private set; }

    public GridViewMenu Menu { get; set; }

    public Point Point { get; private set; }

    public GridHitInfo HitInfo { get; private set; }

    public bool Allow { get; set; }
  }
}
