// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress is not served): a WinForms check box toggled through Toggle(), whose caption, width, grayed state and read-only state come from its Properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public partial class CheckEdit : CheckBox, ISupportInitialize
  {
    private readonly RepositoryItemCheckEdit properties;
    private readonly ErrorImageOptions errorImageOptions = new ErrorImageOptions();
    private CheckEditViewInfo viewInfo;

    public CheckEdit()
    {
      AutoCheck = false;
      properties = RepositoryItem.Create(this, EditorClassInfo, CreateProperties);
      properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
      OnPropertiesChanged();
    }

    public virtual string EditorTypeName
    {
      get { return "CheckEdit"; }
    }

    public RepositoryItemCheckEdit Properties
    {
      get { return properties; }
    }

    public ErrorImageOptions ErrorImageOptions
    {
      get { return errorImageOptions; }
    }

    protected internal CheckEditViewInfo ViewInfo
    {
      get { return viewInfo ?? (viewInfo = new CheckEditViewInfo(properties)); }
    }

    public virtual object EditValue
    {
      get { return boundValue ?? Checked; }
      set
      {
        boundValue = value == null || value is DBNull || value is bool || value is CheckState ? null : value;
        if (boundValue == null)
          Checked = Convert.ToBoolean(value);
        else
          base.CheckState = properties.GetCheckState(value);
      }
    }

    public virtual void Toggle()
    {
      if (properties.ReadOnly || IsRadio && Checked)
        return;
      switch (CheckState)
      {
        case CheckState.Unchecked:
          CheckState = CheckState.Checked;
          break;
        case CheckState.Checked:
          CheckState = properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
          break;
        default:
          CheckState = CheckState.Unchecked;
          break;
      }
    }

    public virtual Size CalcBestSize()
    {
      return GetPreferredSize(Size.Empty);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    protected internal bool GetValidationCanceled()
    {
      return false;
    }

    protected virtual RepositoryItemCheckEdit CreateProperties()
    {
      return new RepositoryItemCheckEdit();
    }

    protected virtual void OnPropertiesChanged()
    {
      AutoSize = properties.AutoWidth;
      ThreeState = properties.AllowGrayed;
    }

    private bool IsRadio
    {
      get { return properties.CheckStyle == DevExpress.XtraEditors.Controls.CheckStyles.Radio && properties.RadioGroupIndex >= 0; }
    }

    protected override void OnCheckedChanged(EventArgs e)
    {
      if (IsRadio && Checked && Parent != null)
      {
        foreach (Control control in Parent.Controls)
        {
          var other = control as CheckEdit;
          if (other != null && other != this && other.IsRadio && other.properties.RadioGroupIndex == properties.RadioGroupIndex)
            other.Checked = false;
        }
      }
      base.OnCheckedChanged(e);
    }

    protected override void OnClick(EventArgs e)
    {
      Toggle();
      base.OnClick(e);
    }
  }
}
