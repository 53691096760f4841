// Stand-in for DevExpress.XtraBars.BarItemVisibility (DevExpress is not served): whether an item's links are shown.
namespace DevExpress.XtraBars
{
  public enum BarItemVisibility
  {
    Always,
    Never,
    OnlyInCustomizing,
    OnlyInRuntime
  }
}
