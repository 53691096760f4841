// Stand-in for DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo (DevExpress is not served): a button editor drawn in a cell; cells draw no editor buttons, so no button is under a point.
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class ButtonEditViewInfo : TextEditViewInfo
  {
    public ButtonEditViewInfo(RepositoryItem item) : base(item)
    {
    }

    public EditorButtonObjectInfoArgs ButtonInfoByPoint(Point point)
    {
      return null;
    }
  }
}
