// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs.Info (DevExpress is not served): the tool tip the handler gives.
namespace DevExpress.Utils
{
  public partial class ToolTipControllerGetActiveObjectInfoEventArgs
  {
    public ToolTipControlInfo Info { get; set; }
  }
}
