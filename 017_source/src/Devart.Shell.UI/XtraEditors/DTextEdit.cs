using System.Windows.Forms;

using DevExpress.XtraEditors;

using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Provides the ability to display and edit single or multiple-line text strings.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.TextEdit" />
  public class DTextEdit
    : TextEdit
  {
    static DTextEdit()
    {
      DRepositoryItemTextEdit.Load();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DTextEdit"/> class.
    /// </summary>
    public DTextEdit()
    {
      this.Margin = Paddings.DefaultMargin;
      this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    }

    /// <summary>
    /// Gets a repository item editor type. This property is overriden to use predefined repository item editor.
    /// </summary>
    public override string EditorTypeName
    {
      get { return DRepositoryItemTextEdit.Id; }
    }
  }
}
