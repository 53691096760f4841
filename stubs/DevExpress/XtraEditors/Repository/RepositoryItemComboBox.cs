// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress is not served): the items and text-edit style of a ComboBoxEdit.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    private readonly ComboBoxEdit owner;

    internal RepositoryItemComboBox(ComboBoxEdit owner)
    {
      this.owner = owner;
    }

    public ComboBox.ObjectCollection Items
    {
      get { return owner.Items; }
    }

    public override TextEditStyles TextEditStyle
    {
      get { return base.TextEditStyle; }
      set
      {
        base.TextEditStyle = value;
        owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
      }
    }
  }
}
