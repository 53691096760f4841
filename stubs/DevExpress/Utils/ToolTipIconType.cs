// Stand-in for DevExpress.Utils.ToolTipIconType (DevExpress is not served): the icon a tool tip shows.
namespace DevExpress.Utils
{
  public enum ToolTipIconType
  {
    None,
    Application,
    Error,
    Exclamation,
    Hand,
    Information,
    Question,
    Warning
  }
}
