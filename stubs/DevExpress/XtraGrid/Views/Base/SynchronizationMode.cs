// Stand-in for DevExpress.XtraGrid.Views.Base.SynchronizationMode (DevExpress is not served): what changed in a view to be synchronised with its clones.
namespace DevExpress.XtraGrid.Views.Base
{
  public enum SynchronizationMode
  {
    None,
    Full,
    Visual,
    Data
  }
}
