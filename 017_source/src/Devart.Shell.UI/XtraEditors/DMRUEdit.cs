using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Represents a most recently used file editor.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.MRUEdit" />
  public class DMRUEdit
    : MRUEdit
  {
    static DMRUEdit()
    {
      DRepositoryItemMRUEdit.Load();
    }

    private int preferredWidth = -1;

    /// <summary>
    /// Initializes a new instance of the <see cref="DMRUEdit"/> class.
    /// </summary>
    public DMRUEdit()
    {
      this.Margin = Paddings.DefaultMargin;
      this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    }

    /// <inheritdoc/>
    public override string EditorTypeName
    {
      get { return DRepositoryItemMRUEdit.Id; }
    }

    /// <summary>
    /// Gets or sets the preferred width of the editor.
    /// </summary>
    public int PreferredWidth
    {
      get { return this.preferredWidth; }
      set
      {
        if (value != this.preferredWidth)
        {
          this.preferredWidth = value;
          if (value != -1)
          {
            this.AutoSize = true;
          }
        }
      }
    }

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
  }
}
