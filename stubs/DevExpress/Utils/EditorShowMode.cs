// Stand-in for DevExpress.Utils.EditorShowMode (DevExpress is not served): when a cell editor opens.
namespace DevExpress.Utils
{
  public enum EditorShowMode
  {
    Default,
    MouseDown,
    MouseUp,
    Click,
    MouseDownFocused
  }
}
