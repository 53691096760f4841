// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress is not served): the items of a combo box editor (its own when the item stands alone).
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    private ComboBox standalone;

    public event CustomItemDisplayTextEventHandler CustomItemDisplayText;

    public event CustomDisplayTextEventHandler CustomDisplayText;

    public bool AutoComplete
    {
      get { ComboBox owner = ((RepositoryItem)this).OwnerEdit as ComboBox; return owner != null && owner.AutoCompleteMode != AutoCompleteMode.None; }
      set
      {
        ComboBox owner = ((RepositoryItem)this).OwnerEdit as ComboBox;
        if (owner == null)
          return;
        owner.AutoCompleteSource = AutoCompleteSource.ListItems;
        owner.AutoCompleteMode = value ? AutoCompleteMode.Append : AutoCompleteMode.None;
      }
    }

    public event System.EventHandler SelectedIndexChanged;

    public event KeyEventHandler KeyDown;

    public int DropDownRows { get; set; } = 7;

    internal string GetDisplayText(object item, string text)
    {
      CustomItemDisplayTextEventArgs itemArgs = new CustomItemDisplayTextEventArgs(item, text);
      CustomItemDisplayText?.Invoke(this, itemArgs);
      CustomDisplayTextEventArgs args = new CustomDisplayTextEventArgs(item, itemArgs.DisplayText);
      CustomDisplayText?.Invoke(this, args);
      return args.DisplayText;
    }

    public ComboBox.ObjectCollection Items
    {
      get
      {
        ComboBox owner = ((RepositoryItem)this).OwnerEdit as ComboBox;
        if (owner != null)
          return owner.Items;
        return (standalone ?? (standalone = new ComboBox())).Items;
      }
    }
  }
}
