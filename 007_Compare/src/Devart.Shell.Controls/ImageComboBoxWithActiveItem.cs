namespace Devart.Shell.Controls
{
  public class ImageComboBoxWithActiveItem : ComboBoxWithActiveItem
  {
    public bool UseBinding { get; set; }
  }
}
