// Stand-in for DevExpress.Utils.ImageOptions (DevExpress is not served): the image a control shows.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
  public partial class ImageOptions
  {
    private Image image;

    public event EventHandler Changed;

    public Image Image
    {
      get { return image; }
      set
      {
        image = value;
        Changed?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
