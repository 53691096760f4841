// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView's grouping (DevExpress is not served): the grouped columns in their order; this grid shows no group rows, so no group row is expanded or has a value.
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public event RowEventHandler GroupRowCollapsed;

    public event RowEventHandler GroupRowExpanded;

    public GridColumnReadOnlyCollection GroupedColumns
    {
      get { return new GridColumnReadOnlyCollection(Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList()); }
    }

    public GridColumn AutoFillColumn { get; set; }

    public ScrollInfo Scroller { get; } = new ScrollInfo();

    public object GetGroupRowValue(int rowHandle)
    {
      return null;
    }

    public bool GetRowExpanded(int rowHandle)
    {
      return false;
    }

    public void SetRowExpanded(int rowHandle, bool expanded)
    {
      RowEventHandler handler = expanded ? GroupRowExpanded : GroupRowCollapsed;
      if (IsGroupRow(rowHandle) && handler != null)
        handler(this, new RowEventArgs(rowHandle));
    }

    public DataRow GetFocusedDataRow()
    {
      return GetDataRow(FocusedRowHandle);
    }

    public void ShowEditorByKey(KeyEventArgs e)
    {
      ShowEditor();
    }
  }

  public class ScrollInfo
  {
    public void OnVScroll(int position)
    {
    }
  }
}
