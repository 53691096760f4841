// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress is not served): removing every item.
namespace DevExpress.XtraEditors.Controls
{
  public partial class ImageComboBoxItemCollection
  {
    public void Clear()
    {
      items.Clear();
    }
  }
}
