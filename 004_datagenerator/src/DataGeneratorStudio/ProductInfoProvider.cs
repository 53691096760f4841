/*
 * Supplies the application's branding images and icon to the shell. GetImage serves three image
 * kinds from ImageResources through ProductBranding and XamlImage, and passes every other kind to
 * the base class.
 */
using System.Drawing;
using bq;
using p;
using Devart.Shell;
using Devart.Shell.Common;

namespace bs
{
  internal sealed class ProductInfoProvider : Product.ProductInfo
  {
    /// <summary>
    /// LogoFull goes through placeholder filling before rendering. Logo renders from a fixed 48 by
    /// 48 source. About overlays the logo onto the about image.
    /// </summary>
    public override Image GetImage(ProductImage image, double width, double height)
    {
      if (image == ProductImage.LogoFull)
        return ProductBranding.LoadFormattedLogo(this, ImageResources.LogoFull, width, height);
      if (image == ProductImage.Logo)
        return XamlImage.Load(ImageResources.Logo, 48, 48, width, height);
      if (image == ProductImage.About)
        return ProductBranding.OverlayLogo(ImageResources.About, ImageResources.Logo);
      return base.GetImage(image, width, height);
    }

    protected override Icon LoadIcon()
    {
      return ImageResources.Icon;
    }
  }
}
