// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): the view's layout as a grid view info.
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public new GridViewInfo ViewInfo
    {
      get { return (GridViewInfo)base.ViewInfo; }
    }
  }
}
