// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress is not served): a WinForms date picker with its Properties.
using System;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public class DateEdit : DateTimePicker, BaseEdit
  {
    private readonly RepositoryItemDateEdit properties;

    public DateEdit()
    {
      properties = RepositoryItem.Create(this, EditorTypeName, () => new RepositoryItemDateEdit());
    }

    public virtual string EditorTypeName
    {
      get { return "DateEdit"; }
    }

    public RepositoryItemDateEdit Properties
    {
      get { return properties; }
    }

    public object EditValue
    {
      get { return Value; }
      set { Value = Convert.ToDateTime(value); }
    }
  }
}
