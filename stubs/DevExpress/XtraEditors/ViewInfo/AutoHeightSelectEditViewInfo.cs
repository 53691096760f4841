// Stand-in for DevExpress.XtraEditors.ViewInfo.AutoHeightSelectEditViewInfo (DevExpress is not served): the view info of a select editor whose height follows its text.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class AutoHeightSelectEditViewInfo : BaseEditViewInfo
  {
    public AutoHeightSelectEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
