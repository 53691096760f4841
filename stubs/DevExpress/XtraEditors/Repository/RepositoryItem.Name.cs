// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the item's name.
namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    public string Name { get; set; } = string.Empty;
  }
}
