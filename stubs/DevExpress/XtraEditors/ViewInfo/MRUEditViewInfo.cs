// Stand-in for DevExpress.XtraEditors.ViewInfo.MRUEditViewInfo (DevExpress is not served): the view info of a most-recently-used editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class MRUEditViewInfo : ComboBoxViewInfo
  {
    public MRUEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
