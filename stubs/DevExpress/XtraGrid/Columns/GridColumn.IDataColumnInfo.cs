// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): the column as a data column info.
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn : IDataColumnInfo
  {
  }
}
