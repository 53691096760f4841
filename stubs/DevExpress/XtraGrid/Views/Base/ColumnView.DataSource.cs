// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress is not served): the list the view shows (a data table's view for a data table).
namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class ColumnView
  {
    public object DataSource
    {
      get { return list ?? (GridControl != null ? GridControl.DataSource : null); }
    }
  }
}
