using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace Devart.Shell.Studio
{
  public class SplashForm : Form
  {
    public SplashForm(StudioInitParameters parameters)
    {
      Logo = parameters.SplashLogo;
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.CenterScreen;
      ShowInTaskbar = false;
      ClientSize = new Size(540, 360);
      BackColor = Color.White;
      Image image = parameters.ProductInfo.GetImage(ProductImage.Logo);
      if (image != null)
        Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Fill });
      Controls.Add(new Label { Text = parameters.ApplicationName, Dock = DockStyle.Bottom, Height = 48, TextAlign = ContentAlignment.MiddleCenter });
    }

    public SvgImage Logo { get; private set; }
  }
}
