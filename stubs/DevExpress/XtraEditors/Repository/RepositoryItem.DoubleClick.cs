// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the double click on an editor of the item.
using System;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    public event EventHandler DoubleClick;
  }
}
