// Stand-in for DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum (DevExpress is not served): when cell editor buttons are shown.
namespace DevExpress.XtraGrid.Views.Base
{
  public enum ShowButtonModeEnum
  {
    Default,
    ShowAlways,
    ShowForFocusedRow,
    ShowForFocusedCell,
    ShowOnlyInEditor
  }
}
