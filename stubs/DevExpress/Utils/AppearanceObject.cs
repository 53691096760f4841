// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): the font a control takes when its options say so.
using System.Drawing;

namespace DevExpress.Utils
{
  public class AppearanceObject
  {
    private readonly AppearanceOptions options = new AppearanceOptions();

    public Font Font { get; set; }

    public AppearanceOptions Options
    {
      get { return options; }
    }
  }
}
