// Stand-in for DevExpress.Utils.ToolTipTitleItem (DevExpress is not served): the title of a rich tool tip.
namespace DevExpress.Utils
{
  public class ToolTipTitleItem : ToolTipItem
  {
  }
}
