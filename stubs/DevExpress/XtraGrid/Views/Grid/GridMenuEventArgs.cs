// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs (DevExpress is not served): the menu a grid view is about to show.
namespace DevExpress.XtraGrid.Views.Grid
{
  public class GridMenuEventArgs : PopupMenuShowingEventArgs
  {
    public GridMenuEventArgs(PopupMenuShowingEventArgs e) : base(e.MenuType, e.Menu, e.Point, e.HitInfo)
    {
    }
  }
}
