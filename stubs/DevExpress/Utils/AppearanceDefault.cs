// Stand-in for DevExpress.Utils.AppearanceDefault (DevExpress is not served): a pair of fore and back colours.
using System.Drawing;

namespace DevExpress.Utils
{
  public class AppearanceDefault
  {
    public AppearanceDefault(Color foreColor, Color backColor)
    {
      ForeColor = foreColor;
      BackColor = backColor;
    }

    public Color ForeColor { get; set; }

    public Color BackColor { get; set; }
  }
}
