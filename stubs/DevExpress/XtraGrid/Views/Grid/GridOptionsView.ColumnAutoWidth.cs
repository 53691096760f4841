// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView (DevExpress is not served): whether columns stretch to the view's width.
namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridOptionsView
  {
    public bool ColumnAutoWidth { get; set; } = true;
  }
}
