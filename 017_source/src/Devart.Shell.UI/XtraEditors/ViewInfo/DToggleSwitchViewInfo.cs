/*
 * Widens the toggle switch's layout and uses a custom painter when drawing a skinned control on
 * screen.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using Devart.Shell.UI.Utils.Drawing;

namespace Devart.Shell.UI.XtraEditors.ViewInfo
{
  /// <summary>
  /// Represents the <see cref="DToggleSwitch"/> view information.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.ViewInfo.ToggleSwitchViewInfo" />
  public class DToggleSwitchViewInfo
    : ToggleSwitchViewInfo
  {
    public DToggleSwitchViewInfo(RepositoryItem item)
      : base(item)
    {
    }

    /// <inheritdoc />
    protected override void UpdateCheckProperties(BaseCheckObjectInfoArgs e)
    {
      base.UpdateCheckProperties(e);

      var info = (ToggleObjectInfoArgs)e;
      info.TextMargin = 2;
      // These values are set after the base call so they override it: the text margin becomes a
      // fixed 2 and the computed switch width is doubled, for example from 20 to 40.
      info.SwitchWidth *= 2;
    }

    /// <inheritdoc />
    protected override BaseCheckObjectPainter CreateCheckPainter()
    {
      // Printing and non-skin styles fall back to the base painter, because the custom painter is
      // built from the skin look and feel.
      if (!this.IsPrinting && this.LookAndFeel.ActiveStyle == DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Skin)
        return new DSkinToggleObjectPainter(this.LookAndFeel);

      return base.CreateCheckPainter();
    }
  }
}
