// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress is not served): a WinForms combo box whose items and text-edit style come from its Properties.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class ComboBoxEdit : ComboBox, ISupportInitialize
  {
    private readonly RepositoryItemComboBox properties;

    public ComboBoxEdit()
    {
      properties = new RepositoryItemComboBox(this);
    }

    public RepositoryItemComboBox Properties
    {
      get { return properties; }
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }
}
