// Stand-in for DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo (DevExpress is not served): the view info of a combo box editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class ComboBoxViewInfo : ButtonEditViewInfo
  {
    public ComboBoxViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
