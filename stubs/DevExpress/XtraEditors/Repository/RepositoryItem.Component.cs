// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): a repository item is a component a container can hold and dispose.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    public event EventHandler Disposed;

    [Browsable(false)]
    public ISite Site { get; set; }

    public void Dispose()
    {
      Disposed?.Invoke(this, EventArgs.Empty);
    }
  }
}
