using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Represents a binary switch that allows the user to select one of two values (On or Off).
  /// </summary>
  public class DToggleSwitch
    : ToggleSwitch
  {
    static DToggleSwitch()
    {
      DRepositoryItemToggleSwitch.Load();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DToggleSwitch"/> class.
    /// </summary>
    public DToggleSwitch()
    {
      this.Anchor = AnchorStyles.Left;
      this.Margin = Paddings.DefaultPadding;
    }

    /// <inheritdoc/>
    public override string EditorTypeName
    {
      get { return DRepositoryItemToggleSwitch.Id; }
    }
  }
}
