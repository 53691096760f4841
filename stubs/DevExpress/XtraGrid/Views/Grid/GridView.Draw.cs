// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): the view's own drawing over its grid, and the column header custom-draw event.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

    protected virtual void Draw(GraphicsCache e)
    {
    }

    internal void DrawView(GraphicsCache cache)
    {
      Draw(cache);
    }
  }
}
