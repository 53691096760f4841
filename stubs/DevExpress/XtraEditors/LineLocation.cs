// Stand-in for DevExpress.XtraEditors.LineLocation (DevExpress is not served): where a LabelControl draws its line.
namespace DevExpress.XtraEditors
{
  public enum LineLocation
  {
    Default,
    Left,
    Center,
    Right,
    Top,
    Bottom
  }
}
