// Stand-in for DevExpress.Utils.Drawing.ToggleObjectInfoArgs (DevExpress is not served): the switch width and text margin of a toggle switch.
namespace DevExpress.Utils.Drawing
{
  public class ToggleObjectInfoArgs : BaseCheckObjectInfoArgs
  {
    public int TextMargin { get; set; }

    public int SwitchWidth { get; set; }
  }
}
