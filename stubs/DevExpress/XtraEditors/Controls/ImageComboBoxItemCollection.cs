// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress is not served): the items of an image combo box, kept in its WinForms combo box.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
  public partial class ImageComboBoxItemCollection
  {
    private readonly ComboBox.ObjectCollection items;

    public ImageComboBoxItemCollection(ComboBox.ObjectCollection items)
    {
      this.items = items;
    }

    public int Count
    {
      get { return items.Count; }
    }

    public ImageComboBoxItem this[int index]
    {
      get { return (ImageComboBoxItem)items[index]; }
    }

    public int Add(ImageComboBoxItem item)
    {
      return items.Add(item);
    }

    public void RemoveAt(int index)
    {
      items.RemoveAt(index);
    }
  }
}
