using System.ComponentModel;

using DevExpress.XtraEditors;

using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Allows the user to view progress of a lengthy operation.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.ProgressBarControl" />
  public class DProgressBarControl
    : ProgressBarControl
  {
    static DProgressBarControl()
    {
      DRepositoryItemProgressBar.Load();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DProgressBarControl"/> class.
    /// </summary>
    public DProgressBarControl()
    {
    }

    /// <summary>
    /// Gets a repository item editor type. This property is overridden to use predefined repository item editor.
    /// </summary>
    [Browsable(false)]
    public override string EditorTypeName
    {
      get { return DRepositoryItemProgressBar.Id; }
    }
  }
}
