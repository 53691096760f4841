// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView (DevExpress is not served): whether the view shows its footer.
namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridOptionsView
  {
    public bool ShowFooter { get; set; }
  }
}
