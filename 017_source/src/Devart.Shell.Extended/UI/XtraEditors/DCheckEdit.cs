using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Represents a check box editor that allows the user to select a value from a pair of predefined values (checked and unchecked).
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.CheckEdit" />
  public class DCheckEdit
    : CheckEdit
  {
    static DCheckEdit()
    {
      DRepositoryItemCheckEdit.Load();
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="DCheckEdit" /> class.
    /// </summary>
    public DCheckEdit()
    {
      this.Margin = new Padding(4, 4, 0, 4);
      this.Anchor = AnchorStyles.Left;

      this.Properties.AutoWidth = true;
    }

    /// <inheritdoc/>
    public override string EditorTypeName
    {
      get { return DRepositoryItemCheckEdit.Id; }
    }

    /// <summary>
    /// Gets the repository item that holds the editor's settings.
    /// </summary>
    /// <remarks>
    ///   A repository item that contains all of the data needed to implement a control's editor at runtime.
    ///   Run-time properties exposed by the <see cref="DevExpress.XtraEditors.Repository.RepositoryItem" /> object encapsulate all of the settings that are unique to corresponding <see cref="BaseEdit" /> descendant.
    ///   <note type="caution">All settings defined at a repository item are applied to all <see cref="BaseEdit" /> controls that reference the item.</note>
    /// </remarks>
    public new DRepositoryItemCheckEdit Properties
    {
      get { return (DRepositoryItemCheckEdit)base.Properties; }
    }

    /// <summary>
    ///   Switches (toggles) the check edit value between the checked, unchecked or indeterminate (grayed) states.
    /// </summary>
    public override void Toggle()
    {
      if (this.Properties.AllowGrayed && !this.Properties.AllowToggleGrayed &&
        this.CheckState == CheckState.Checked && !this.Properties.ReadOnly && !this.GetValidationCanceled())
      {
        this.CheckState = CheckState.Unchecked;
        return;
      }

      base.Toggle();
    }

    /// <inheritdoc />
    public override Size CalcBestSize()
    {
      var result = base.CalcBestSize();

      if (this.Properties.AutoWidth)
      {
        switch (this.ErrorImageOptions.Alignment)
        {
          case ErrorIconAlignment.TopRight:
          case ErrorIconAlignment.MiddleRight:
          case ErrorIconAlignment.BottomRight:
            result = new Size(result.Width - this.ViewInfo.ErrorIconBounds.Width, result.Height);
            break;
        }
      }

      return result;
    }
  }
}
