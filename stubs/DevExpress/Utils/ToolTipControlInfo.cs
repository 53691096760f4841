// Stand-in for DevExpress.Utils.ToolTipControlInfo (DevExpress is not served): the object a tool tip is for, its text, title, icon and image.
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

    public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
      : this(obj, text, title)
    {
      IconType = iconType;
    }

    public object Object { get; private set; }

    public string Text { get; set; }

    public string Title { get; set; }

    public ToolTipIconType IconType { get; private set; }

    public Image ToolTipImage { get; set; }
  }
}
