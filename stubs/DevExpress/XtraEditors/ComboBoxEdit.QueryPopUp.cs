// Stand-in for DevExpress.XtraEditors.ComboBoxEdit's drop-down and double click (DevExpress is not served): its Properties are asked before the list opens and told of a double click.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
  public partial class ComboBoxEdit
  {
    protected override void OnDropDown(EventArgs e)
    {
      Properties.RaiseQueryPopUp(this, new CancelEventArgs());
      base.OnDropDown(e);
    }

    protected override void OnDoubleClick(EventArgs e)
    {
      base.OnDoubleClick(e);
      Properties.RaiseDoubleClick(this);
    }
  }
}
