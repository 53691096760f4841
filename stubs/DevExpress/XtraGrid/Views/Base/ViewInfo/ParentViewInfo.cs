// Stand-in for DevExpress.XtraGrid.Views.Base.ViewInfo.ParentViewInfo (DevExpress is not served): where a detail view sits in its master view; views here have no master.
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
  public class ParentViewInfo
  {
    public MasterRowInfo MasterRow { get; set; }
  }

  public class MasterRowInfo
  {
    public int ParentControllerRow { get; set; }
  }
}
