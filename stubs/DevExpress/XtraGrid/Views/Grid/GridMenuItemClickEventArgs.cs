// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuItemClickEventArgs (DevExpress is not served): the grid menu item clicked.
using DevExpress.Utils.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
  public delegate void GridMenuItemClickEventHandler(object sender, GridMenuItemClickEventArgs e);

  public class GridMenuItemClickEventArgs : System.EventArgs
  {
    public GridMenuItemClickEventArgs(DXMenuItem item)
    {
      DXMenuItem = item;
    }

    public DXMenuItem DXMenuItem { get; private set; }
  }
}
