// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress is not served): the data source the view shows, its grid control's.
namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class ColumnView
  {
    public object DataSource
    {
      get { return GridControl != null ? GridControl.DataSource : null; }
    }
  }
}
