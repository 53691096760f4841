// Stand-in for DevExpress.XtraEditors.ViewInfo.ImageComboBoxEditViewInfo (DevExpress is not served): the view info of an image combo box editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class ImageComboBoxEditViewInfo : ComboBoxViewInfo
  {
    public ImageComboBoxEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}
