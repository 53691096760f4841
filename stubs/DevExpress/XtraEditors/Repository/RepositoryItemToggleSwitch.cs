// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch (DevExpress is not served): the settings of a toggle switch.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
  {
  }
}
