// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit's value (DevExpress is not served): the value of the selected image item.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public partial class ImageComboBoxEdit
  {
    public object Value
    {
      get
      {
        ImageComboBoxItem item = SelectedItem as ImageComboBoxItem;
        return item != null ? item.Value : EditValue;
      }
    }
  }
}
