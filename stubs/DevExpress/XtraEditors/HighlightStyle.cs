// Stand-in for DevExpress.XtraEditors.HighlightStyle (DevExpress is not served): how a drop-down's hot item is drawn.
namespace DevExpress.XtraEditors
{
  public enum HighlightStyle
  {
    Default,
    Standard,
    Skinned
  }
}
