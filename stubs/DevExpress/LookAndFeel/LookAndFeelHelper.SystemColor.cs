// Stand-in for DevExpress.LookAndFeel.LookAndFeelHelper (DevExpress is not served): a system colour under a look, the colour itself (never a skin).
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
  public static partial class LookAndFeelHelper
  {
    public static Color GetSystemColor(ISkinProvider provider, Color color)
    {
      return color;
    }
  }
}
