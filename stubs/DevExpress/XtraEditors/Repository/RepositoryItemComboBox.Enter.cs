// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress is not served): raised when the combo box editor gets focus.
using System;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemComboBox
  {
    public event EventHandler Enter;

    protected internal void RaiseEnter(object sender)
    {
      Enter?.Invoke(sender, EventArgs.Empty);
    }
  }
}
