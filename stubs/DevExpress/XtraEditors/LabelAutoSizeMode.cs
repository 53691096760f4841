// Stand-in for DevExpress.XtraEditors.LabelAutoSizeMode (DevExpress is not served): how a LabelControl sizes itself.
namespace DevExpress.XtraEditors
{
  public enum LabelAutoSizeMode
  {
    Default,
    None,
    Horizontal,
    Vertical
  }
}
