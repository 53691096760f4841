using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;

using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  /// Represents an editor that allows the user to scroll through numbers using the up and down buttons.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.SpinEdit" />
  /// <seealso cref="IButtonPanelHost" />
  public class DSpinEdit
    : SpinEdit, IButtonPanelHost
  {
    static DSpinEdit()
    {
      DRepositoryItemSpinEdit.Load();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DSpinEdit"/> class.
    /// </summary>
    public DSpinEdit()
    {
      this.Margin = Paddings.DefaultMargin;
      this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    }

    /// <inheritdoc/>
    public override string EditorTypeName
    {
      get { return DRepositoryItemSpinEdit.Id; }
    }

    /// <inheritdoc />
    [Browsable(false)]
    public int PreferredWidth { get { return this.preferredWidth; } set { if (value != this.preferredWidth) { this.preferredWidth = value; if (value != -1) this.AutoSize = true; } } }

    /// <inheritdoc />
    public override Size GetPreferredSize(Size proposedSize)
    {
      if (this.PreferredWidth != -1)
      {
        return new Size(
          this.ScaleInteger(this.PreferredWidth),
          this.Properties.AutoHeight ? this.PreferredHeight : base.GetPreferredSize(proposedSize).Height);
      }

      return base.GetPreferredSize(proposedSize);
    }

    void IButtonPanelHost.PressButton(EditorButtonObjectInfoArgs buttonInfo)
    {
      this.OnPressButton(buttonInfo);
    }

    private int preferredWidth = -1;
  }
}
