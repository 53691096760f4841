// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs (DevExpress is not served): the tool tip the handler chose.
namespace DevExpress.Utils
{
  public partial class ToolTipControllerGetActiveObjectInfoEventArgs
  {
    public ToolTipControlInfo Info { get; set; }
  }
}
