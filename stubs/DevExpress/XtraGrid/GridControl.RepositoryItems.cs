// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): the repository items its columns edit with.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
  public partial class GridControl
  {
    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
  }
}
