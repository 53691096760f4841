// Stand-in for DevExpress.Utils.ToolTipController (DevExpress is not served): the event that asks a control which tool tip to show at the mouse position.
namespace DevExpress.Utils
{
  public partial class ToolTipController
  {
    public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
  }
}
