// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView's grouping (DevExpress is not served): the grouped columns in their order; this grid shows no group rows, so none is expanded.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public GridColumnReadOnlyCollection GroupedColumns
    {
      get { return new GridColumnReadOnlyCollection(Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList()); }
    }

    public GridColumn AutoFillColumn { get; set; }

    public bool GetRowExpanded(int rowHandle)
    {
      return false;
    }

    public void ShowEditorByKey(KeyEventArgs e)
    {
      ShowEditor();
    }
  }
}
