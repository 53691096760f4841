// Stand-in for DevExpress.XtraEditors.ViewInfo.TextEditViewInfo (DevExpress is not served): the view info of a text editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class TextEditViewInfo : BaseEditViewInfo
  {
    public TextEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
