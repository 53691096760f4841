// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress is not served): a control's look; plain WinForms painting, so never a skin.
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
  public partial class UserLookAndFeel : ISkinProvider
  {
    public ActiveLookAndFeelStyle ActiveStyle
    {
      get { return ActiveLookAndFeelStyle.WindowsXP; }
    }
  }
}
