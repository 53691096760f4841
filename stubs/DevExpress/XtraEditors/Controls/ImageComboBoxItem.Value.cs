// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItem(value, imageIndex) (DevExpress is not served): an item described by its value.
namespace DevExpress.XtraEditors.Controls
{
  public partial class ImageComboBoxItem
  {
    public ImageComboBoxItem(object value, int imageIndex)
      : this(value == null ? string.Empty : value.ToString(), value, imageIndex)
    {
    }
  }
}
