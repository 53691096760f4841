// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItem (DevExpress is not served): an item of an image combo box, shown by its description.
namespace DevExpress.XtraEditors.Controls
{
  public partial class ImageComboBoxItem
  {
    public ImageComboBoxItem(string description, object value)
      : this(description, value, -1)
    {
    }

    public ImageComboBoxItem(string description, object value, int imageIndex)
    {
      Description = description;
      Value = value;
      ImageIndex = imageIndex;
    }

    public string Description { get; set; }

    public object Value { get; set; }

    public int ImageIndex { get; set; }

    public override string ToString()
    {
      return Description;
    }
  }
}
