// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): the focused view, the main view (no detail views).
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
  public partial class GridControl
  {
    public BaseView FocusedView
    {
      get { return MainView; }
    }
  }
}
