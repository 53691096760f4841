// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.ScrollBarPresence (DevExpress is not served): whether a view shows a scroll bar.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public enum ScrollBarPresence
  {
    Calculable,
    Hidden,
    Visible
  }
}
