// Stand-in for DevExpress.XtraEditors.TimeEdit (DevExpress is not served): a WinForms time picker with up-down buttons and its Properties.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class TimeEdit : DateTimePicker, BaseEdit
  {
    private readonly RepositoryItemTimeEdit properties;

    public TimeEdit()
    {
      Format = DateTimePickerFormat.Time;
      ShowUpDown = true;
      properties = RepositoryItem.Create(this, EditorTypeName, () => new RepositoryItemTimeEdit());
    }

    public virtual string EditorTypeName
    {
      get { return "TimeEdit"; }
    }

    public RepositoryItemTimeEdit Properties
    {
      get { return properties; }
    }

    public object EditValue
    {
      get { return Value; }
      set { Value = value is TimeSpan ? DateTime.Today.Add((TimeSpan)value) : Convert.ToDateTime(value); }
    }

    protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
    {
    }
  }
}
