// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress is not served): the item that holds a value.
namespace DevExpress.XtraEditors.Controls
{
  public partial class ImageComboBoxItemCollection
  {
    public ImageComboBoxItem GetItem(object value)
    {
      foreach (ImageComboBoxItem item in items)
      {
        if (Equals(item.Value, value))
          return item;
      }
      return null;
    }
  }
}
