// Stand-in for DevExpress.Utils.ImageOptions (DevExpress is not served): where a button places its image.
namespace DevExpress.Utils
{
  public partial class ImageOptions
  {
    public DevExpress.XtraEditors.ImageLocation Location { get; set; }
  }
}
