// Stand-in for DevExpress.LookAndFeel.ActiveLookAndFeelStyle (DevExpress is not served): the kind of painting in use.
namespace DevExpress.LookAndFeel
{
  public enum ActiveLookAndFeelStyle
  {
    Flat,
    UltraFlat,
    Style3D,
    Office2003,
    WindowsXP,
    Skin
  }
}
