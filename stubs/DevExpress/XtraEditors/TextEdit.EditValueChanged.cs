// Stand-in for DevExpress.XtraEditors.BaseEdit.EditValueChanged (DevExpress is not served): the editor's own event, raised by its Properties.
using System;

namespace DevExpress.XtraEditors
{
  public partial class TextEdit
  {
    public event EventHandler EditValueChanged
    {
      add { Properties.EditValueChanged += value; }
      remove { Properties.EditValueChanged -= value; }
    }
  }
}
