// Stand-in for DevExpress.Utils.ToolTipItem (DevExpress is not served): one text of a rich tool tip with its image.
namespace DevExpress.Utils
{
  public class ToolTipItem
  {
    private readonly ToolTipItemImageOptions imageOptions = new ToolTipItemImageOptions();

    public string Text { get; set; }

    public ToolTipItemImageOptions ImageOptions
    {
      get { return imageOptions; }
    }
  }
}
