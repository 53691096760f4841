// Stand-in for DevExpress.XtraEditors.BreadCrumbEdit (DevExpress is not served): a ButtonEdit holding a path.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class BreadCrumbEdit : ButtonEdit
  {
    public override string EditorTypeName
    {
      get { return "BreadCrumbEdit"; }
    }

    public new RepositoryItemBreadCrumbEdit Properties
    {
      get { return (RepositoryItemBreadCrumbEdit)base.Properties; }
    }

    protected override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemBreadCrumbEdit();
    }
  }
}
