// Stand-in for DevExpress.XtraEditors.LabelLineOrientation (DevExpress is not served): the direction of a label's line.
namespace DevExpress.XtraEditors
{
  public enum LabelLineOrientation
  {
    Default,
    Horizontal,
    Vertical
  }
}
