// Stand-in for DevExpress.XtraGrid.Menu.GridViewMenu (DevExpress is not served): a grid view's context menu with its items.
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
  public partial class GridViewMenu : DXPopupMenu
  {
    public GridViewMenu(GridView view)
    {
      View = view;
    }

    public GridView View { get; private set; }
  }
}
