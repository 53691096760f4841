// Stand-in for DevExpress.Skins.Skin (DevExpress is not served): a skin's named colours, the system colours (plain WinForms painting, never a skin).
using System.Drawing;

namespace DevExpress.Skins
{
  public class Skin
  {
    public SkinColorTable Colors { get; } = new SkinColorTable();
  }

  public class SkinColorTable
  {
    public Color this[string name]
    {
      get { return Color.FromName(name).IsSystemColor ? Color.FromName(name) : SystemColors.Control; }
    }
  }
}
