using System.Windows.Forms;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
  public static class CmdSettingsEditorUtils
  {
    public static bool GetOpenFileDialogValue(out object newValue, string fileName, string filter)
    {
      using (OpenFileDialog dialog = new OpenFileDialog { FileName = fileName, Filter = filter })
        return GetFileDialogValue(out newValue, dialog);
    }

    public static bool GetSaveFileDialogValue(out object newValue, string fileName, string filter)
    {
      using (SaveFileDialog dialog = new SaveFileDialog { FileName = fileName, Filter = filter })
        return GetFileDialogValue(out newValue, dialog);
    }

    public static bool GetFolderBrowserDialogValue(out object newValue, string path)
    {
      using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = path })
      {
        bool result = dialog.ShowDialog() == DialogResult.OK;
        newValue = result ? dialog.SelectedPath : path;
        return result;
      }
    }

    private static bool GetFileDialogValue(out object newValue, FileDialog dialog)
    {
      string fileName = dialog.FileName;
      bool result = dialog.ShowDialog() == DialogResult.OK;
      newValue = result ? dialog.FileName : fileName;
      return result;
    }
  }
}
