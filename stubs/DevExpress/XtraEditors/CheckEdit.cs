// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress is not served): a WinForms check box whose caption and width come from its Properties.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class CheckEdit : CheckBox, ISupportInitialize
  {
    private readonly RepositoryItemCheckEdit properties;

    public CheckEdit()
    {
      properties = new RepositoryItemCheckEdit(this);
    }

    public RepositoryItemCheckEdit Properties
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
