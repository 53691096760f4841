// Stand-in for DevExpress.XtraGrid.Localization.GridStringId (DevExpress is not served): the ids of the grid's menu items.
namespace DevExpress.XtraGrid.Localization
{
  public enum GridStringId
  {
    MenuColumnColumnCustomization,
    MenuColumnBestFit,
    GroupPanelMenuShowSearchPanel
  }
}
