// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress is not served): a WinForms combo box whose items and text-edit style come from its Properties.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public partial class ComboBoxEdit : ComboBox, ISupportInitialize, BaseEdit
  {
    private readonly RepositoryItemComboBox properties;

    public ComboBoxEdit()
    {
      properties = RepositoryItem.Create(this, EditorClassInfo, CreateProperties);
      properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
      FormattingEnabled = true;
      Format += (s, e) => e.Value = properties.GetDisplayText(e.ListItem, e.Value as string ?? (e.ListItem == null ? null : e.ListItem.ToString()));
      OnPropertiesChanged();
    }

    public virtual string EditorTypeName
    {
      get { return "ComboBoxEdit"; }
    }

    public RepositoryItemComboBox Properties
    {
      get { return properties; }
    }

    public virtual object EditValue
    {
      get { return SelectedItem ?? (valueObject != null && Text == valueObject.ToString() ? valueObject : Text); }
      set
      {
        SelectedItem = value;
        if (SelectedItem == null)
          Text = value == null ? string.Empty : value.ToString();
        valueObject = SelectedItem == null && !(value is string) ? value : null;
      }
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    protected virtual RepositoryItemComboBox CreateProperties()
    {
      return new RepositoryItemComboBox();
    }

    protected virtual void OnPropertiesChanged()
    {
      DropDownStyle = properties.TextEditStyle == TextEditStyles.DisableTextEditor || properties.TextEditStyle == TextEditStyles.HideTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
    }
  }
}
