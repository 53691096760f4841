// Stand-in for DevExpress.XtraGrid.ViewInfo (DevExpress is not served): the namespace is imported by the check-column view info; nothing in it is called.
namespace DevExpress.XtraGrid.ViewInfo
{
  public class GridViewInfoProvider
  {
  }
}
