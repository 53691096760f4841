// Stand-in for DevExpress.Utils.AppearanceObject.ImageAlign (DevExpress is not served): where an appearance draws its image.
using System.Drawing;

namespace DevExpress.Utils
{
  public partial class AppearanceObject
  {
    public ContentAlignment ImageAlign { get; set; }
  }
}
