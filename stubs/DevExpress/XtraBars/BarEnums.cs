// Stand-in for the DevExpress.XtraBars enums of bar docking, button styles and link settings (DevExpress is not served).
namespace DevExpress.XtraBars
{
  public enum BarDockStyle
  {
    None,
    Left,
    Top,
    Right,
    Bottom,
    Standalone
  }

  [System.Flags]
  public enum BarCanDockStyle
  {
    None = 0,
    Floating = 1,
    Left = 2,
    Top = 4,
    Right = 8,
    Bottom = 16,
    Standalone = 32,
    All = 63
  }

  public enum BarButtonStyle
  {
    Default,
    DropDown,
    Check,
    CheckDropDown
  }

  [System.Flags]
  public enum BarLinkUserDefines
  {
    None = 0,
    Width = 1
  }
}
