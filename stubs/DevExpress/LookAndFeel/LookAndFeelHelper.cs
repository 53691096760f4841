// Stand-in for DevExpress.LookAndFeel.LookAndFeelHelper (DevExpress is not served): the colours search matches are highlighted with.
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils;

namespace DevExpress.LookAndFeel
{
  public static partial class LookAndFeelHelper
  {
    public static AppearanceDefault GetHighlightSearchAppearance(ISkinProvider provider, bool useDefault)
    {
      return new AppearanceDefault(SystemColors.ControlText, Color.FromArgb(255, 201, 14));
    }
  }
}
