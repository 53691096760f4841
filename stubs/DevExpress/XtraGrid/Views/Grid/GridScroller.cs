// Stand-in for the DevExpress grid view's scroller (DevExpress is not served): a vertical scroll moves the view's top row.
namespace DevExpress.XtraGrid.Views.Grid
{
  public class GridScroller
  {
    private readonly GridView view;

    public GridScroller(GridView view)
    {
      this.view = view;
    }

    public void OnVScroll(int position)
    {
      view.TopRowIndex = position;
    }
  }
}
