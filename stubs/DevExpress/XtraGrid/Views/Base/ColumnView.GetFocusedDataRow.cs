// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress is not served): the data row of the focused row.
using System.Data;

namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class ColumnView
  {
    public DataRow GetFocusedDataRow()
    {
      return GetDataRow(FocusedRowHandle);
    }
  }
}
