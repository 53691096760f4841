using DevExpress.XtraEditors.Controls;
using Devart.Shell.Controls;

namespace Devart.SytaTor.UI
{
  public class ScriptsFolderComboBox : ComboBoxWithActiveItem
  {
    public ScriptsFolderComboBox()
    {
      Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Ellipsis), new EditorButton(ButtonPredefines.Plus) });
    }

    public bool InplaceNewButtonVisible { get; set; }

    public string ScriptsFolderPath
    {
      get { return EditValue as string; }
    }

    public void Initialize(string folderPath)
    {
      if (!Items.Contains(folderPath))
        Items.Insert(0, folderPath);
      EditValue = folderPath;
    }
  }
}
