// Stand-in for DevExpress.Utils.ToolTipItemImageOptions (DevExpress is not served): the image index of a tool-tip item.
namespace DevExpress.Utils
{
  public class ToolTipItemImageOptions
  {
    public int ImageIndex { get; set; } = -1;
  }
}
