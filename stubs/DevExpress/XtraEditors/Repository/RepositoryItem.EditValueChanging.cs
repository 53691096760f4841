// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the event raised before an editor's value changes.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    public event EventHandler<ChangingEventArgs> EditValueChanging;

    protected internal virtual void RaiseEditValueChanging(ChangingEventArgs e)
    {
      EditValueChanging?.Invoke(this, e);
    }
  }
}
