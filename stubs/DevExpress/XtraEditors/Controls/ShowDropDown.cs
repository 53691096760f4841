// Stand-in for DevExpress.XtraEditors.Controls.ShowDropDown (DevExpress is not served): when an editor opens its drop-down.
namespace DevExpress.XtraEditors.Controls
{
  public enum ShowDropDown
  {
    Never,
    SingleClick,
    DoubleClick
  }
}
