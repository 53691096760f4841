using System.Windows.Forms;

namespace Devart.Shell.Controls
{
  public class FileDialogWithEncoding
  {
    private readonly SaveFileDialog dialog = new SaveFileDialog();

    public bool OverwritePrompt
    {
      get { return dialog.OverwritePrompt; }
      set { dialog.OverwritePrompt = value; }
    }

    public string InitialDirectory
    {
      get { return dialog.InitialDirectory; }
      set { dialog.InitialDirectory = value; }
    }

    public string FileName
    {
      get { return dialog.FileName; }
      set { dialog.FileName = value; }
    }

    public string DefaultExt
    {
      get { return dialog.DefaultExt; }
      set { dialog.DefaultExt = value; }
    }

    public string Filter
    {
      get { return dialog.Filter; }
      set { dialog.Filter = value; }
    }

    public int FilterIndex
    {
      get { return dialog.FilterIndex; }
      set { dialog.FilterIndex = value; }
    }

    public bool RestoreDirectory
    {
      get { return dialog.RestoreDirectory; }
      set { dialog.RestoreDirectory = value; }
    }

    public DialogResult ShowDialog(IWin32Window owner)
    {
      return dialog.ShowDialog(owner);
    }
  }
}
