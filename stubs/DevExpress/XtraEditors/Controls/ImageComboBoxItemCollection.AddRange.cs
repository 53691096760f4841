// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress is not served): several items added at once.
namespace DevExpress.XtraEditors.Controls
{
  public partial class ImageComboBoxItemCollection
  {
    public void AddRange(ImageComboBoxItem[] items)
    {
      foreach (ImageComboBoxItem item in items)
        Add(item);
    }
  }
}
