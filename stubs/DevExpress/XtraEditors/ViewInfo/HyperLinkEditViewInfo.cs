// Stand-in for DevExpress.XtraEditors.ViewInfo.HyperLinkEditViewInfo (DevExpress is not served): the view info of a hyperlink editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class HyperLinkEditViewInfo : ButtonEditViewInfo
  {
    public HyperLinkEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
