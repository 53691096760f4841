// Stand-in for DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo (DevExpress is not served): the view info of a button editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class ButtonEditViewInfo : TextEditViewInfo
  {
    public ButtonEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
