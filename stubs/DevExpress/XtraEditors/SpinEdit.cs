// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress is not served): a WinForms numeric up-down whose range comes from its Properties.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class SpinEdit : NumericUpDown
  {
    private readonly RepositoryItemSpinEdit properties;

    public SpinEdit()
    {
      properties = RepositoryItem.Create(this, EditorTypeName, () => new RepositoryItemSpinEdit());
      properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
      OnPropertiesChanged();
    }

    public virtual string EditorTypeName
    {
      get { return "SpinEdit"; }
    }

    public RepositoryItemSpinEdit Properties
    {
      get { return properties; }
    }

    public object EditValue
    {
      get { return Value; }
      set { Value = Convert.ToDecimal(value); }
    }

    protected virtual void OnPropertiesChanged()
    {
      Minimum = properties.MinValue;
      Maximum = properties.MaxValue;
      ReadOnly = properties.ReadOnly;
    }

    protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
    {
    }
  }
}
