// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): an editor of the item's kind made on this item, as a grid makes a cell's editor from its column's item.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    [ThreadStatic]
    private static RepositoryItem creating;

    public Control CreateEditor()
    {
      creating = this;
      try
      {
        return (Control)Activator.CreateInstance(EditorClassInfo.EditorType, true);
      }
      finally
      {
        creating = null;
      }
    }
  }
}
