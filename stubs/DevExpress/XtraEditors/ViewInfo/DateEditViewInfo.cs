// Stand-in for DevExpress.XtraEditors.ViewInfo.DateEditViewInfo (DevExpress is not served): the view info of a date editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class DateEditViewInfo : ButtonEditViewInfo
  {
    public DateEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
