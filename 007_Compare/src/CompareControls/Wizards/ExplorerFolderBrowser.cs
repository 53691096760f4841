using System.Windows.Forms;

namespace Devart.SytaTor.Compare.Wizards
{
  /// <summary>
  /// Provides a way to browse for file system folders. 
  /// Presents the user with an system folder browser dialog box. 
  /// The user can browse the file system and select a specific folder.
  /// </summary>
  /// <remarks>
  /// To show the folder browser dialog box, call the <see cref="ExplorerFolderBrowser.ShowDialog"/> method. 
  /// </remarks>
  internal sealed class ExplorerFolderBrowser
  {
    #region properties

    /// <summary>
    /// Gets the path selected by the user.
    /// </summary>
    internal string SelectedPath { get; private set; }

    #endregion


    #region methods

    /// <summary>
    /// Displays the folder browser dialog box.
    /// </summary>
    internal DialogResult ShowDialog(IWin32Window owner, string selectedPath, string description)
    {
      using (var fbd = new FolderBrowserDialog())
      {
        fbd.SelectedPath = selectedPath;
        fbd.ShowNewFolderButton = true;
        fbd.Description = description;
        if (fbd.ShowDialog(owner) == DialogResult.OK)
        {
          SelectedPath = fbd.SelectedPath;
          return DialogResult.OK;
        }
      }

      return DialogResult.Cancel;
    }
    #endregion
  }
}
