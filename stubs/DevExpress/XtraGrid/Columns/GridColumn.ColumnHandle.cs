// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): the column's handle, its index in the view's columns.
namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    public int ColumnHandle
    {
      get { return AbsoluteIndex; }
    }
  }
}
