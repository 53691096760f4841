// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView.ColumnAutoWidth (DevExpress is not served): kept; the columns keep the widths they are given.
namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridOptionsView
  {
    public bool ColumnAutoWidth { get; set; } = true;
  }
}
