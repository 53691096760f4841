using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.Controls
{
  public class RepositoryItemComboBoxWithActiveItem : RepositoryItemComboBox
  {
    public object ActiveItem { get; set; }

    public bool Initialized { get; set; }
  }
}
