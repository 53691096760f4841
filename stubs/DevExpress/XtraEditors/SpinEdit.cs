// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress is not served): a WinForms numeric up-down whose range comes from its Properties.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class SpinEdit : NumericUpDown
  {
    private readonly RepositoryItemSpinEdit properties;

    public SpinEdit()
    {
      properties = new RepositoryItemSpinEdit(this);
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
  }
}
