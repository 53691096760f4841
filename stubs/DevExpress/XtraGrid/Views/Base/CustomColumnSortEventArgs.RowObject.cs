// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs (DevExpress is not served): the two rows compared and the column's sort order.
using DevExpress.Data;

namespace DevExpress.XtraGrid.Views.Base
{
  public partial class CustomColumnSortEventArgs
  {
    public object RowObject1 { get; internal set; }

    public object RowObject2 { get; internal set; }

    public ColumnSortOrder SortOrder
    {
      get { return Column.SortOrder; }
    }
  }
}
