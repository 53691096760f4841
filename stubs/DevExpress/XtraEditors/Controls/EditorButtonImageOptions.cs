// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonImageOptions (DevExpress is not served): the image of an editor button, by index in an image list.
namespace DevExpress.XtraEditors.Controls
{
  public class EditorButtonImageOptions
  {
    public object ImageList { get; set; }

    public int ImageIndex { get; set; } = -1;
  }
}
