// Stand-in for DevExpress.Utils.ToolTipControlInfo (DevExpress is not served): the object, text, title and image of a tool tip.
using System.Drawing;

namespace DevExpress.Utils
{
  public class ToolTipControlInfo
  {
    public ToolTipControlInfo(object obj, string text, string title)
    {
      Object = obj;
      Text = text;
      Title = title;
    }

    public object Object { get; private set; }

    public string Text { get; private set; }

    public string Title { get; private set; }

    public Image ToolTipImage { get; set; }
  }
}
