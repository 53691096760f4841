// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress is not served): a WinForms numeric up-down whose range, increment and decimal places come from its Properties.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class SpinEdit : NumericUpDown, BaseEdit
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
      Increment = properties.Increment;
      DecimalPlaces = properties.IsFloatValue ? (decimal.GetBits(properties.Increment)[3] >> 16) & 0xFF : 0;
      ReadOnly = properties.ReadOnly;
    }

    protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
    {
    }

    protected override void OnValueChanged(EventArgs e)
    {
      base.OnValueChanged(e);
      properties.RaiseValueChanged();
    }

    public override void UpButton()
    {
      if (!properties.RaiseSpin(true))
        base.UpButton();
    }

    public override void DownButton()
    {
      if (!properties.RaiseSpin(false))
        base.DownButton();
    }
  }
}
