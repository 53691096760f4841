// Stand-in for DevExpress.XtraEditors.ViewInfo.MemoEditViewInfo (DevExpress is not served): the view info of a memo editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class MemoEditViewInfo : TextEditViewInfo
  {
    public MemoEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
