/*
 * Builds branded images for the product. LoadFormattedLogo fills the {EDT} and {VERSION}
 * placeholders of a XAML logo before rendering it. OverlayLogo draws a rendered logo onto a copy
 * of a bitmap. The edition helpers map an edition name to a skin color, taken from the active
 * visual style when one is set and otherwise from fixed RGB fallbacks.
 */
using System;
using System.Drawing;
using System.Text;
using Devart.Shell;
using Devart.Shell.Common;

namespace p
{
  internal class ProductBranding
  {
    public static Image OverlayLogo(Image original, string resourceIconForSplashImage)
    {
      // Draws on a 96-DPI copy, so the original image is left unchanged; the logo is placed at
      // pixel offset (5, 24).
      Bitmap bitmap = new Bitmap(original);
      bitmap.SetResolution(96.0f, 96.0f);
      using (Graphics graphics = Graphics.FromImage(bitmap))
      {
        graphics.DrawImage(XamlImage.Load(resourceIconForSplashImage, 64, 74, 1d, 1d), 5, 24);
      }
      return bitmap;
    }

    public static Image LoadFormattedLogo(IProductInfo productInfo, string xaml, double width, double height)
    {
      // A template with neither placeholder skips both the rebuild and the edition lookup.
      bool hasEdition = xaml.IndexOf("{EDT}", StringComparison.InvariantCulture) >= 0;
      bool hasVersion = xaml.IndexOf("{VERSION}", StringComparison.InvariantCulture) >= 0;
      if (hasEdition || hasVersion)
      {
        string edition = productInfo.GetString(ProductInfoString.Edition).ToUpper();
        StringBuilder builder = new StringBuilder(xaml);
        if (hasEdition)
        {
          builder.Replace("{EDT}", edition);
          Color color = GetEditionColorByName(edition);
          // Every literal Red anywhere in the template becomes the edition color as #AARRGGBB. The
          // orange fallback FromArgb(224, 76, 6) has alpha 255 and gives #ffe04c06.
          builder.Replace("Red", string.Format("#{0:x2}{1:x2}{2:x2}{3:x2}", color.A, color.R, color.G, color.B));
        }
        if (hasVersion)
        {
          // Only Major.Minor.Build are shown; the revision part is dropped.
          builder.Replace("{VERSION}", string.Format("{0}: {1}.{2}.{3}", GlossaryRes.Version, productInfo.Version.Major, productInfo.Version.Minor, productInfo.Version.Build));
        }
        xaml = builder.ToString();
      }
      return XamlImage.Load(xaml, width, height);
    }

    public static Color GetEditionColor(IProductInfo productInfo)
    {
      return GetEditionColorByName(productInfo.GetString(ProductInfoString.Edition));
    }

    /// <summary>
    /// Case is ignored, so the uppercased names from LoadFormattedLogo still match. PRO gives
    /// orange, ENT red, and STD, null or empty give blue; anything else gives green.
    /// </summary>
    public static Color GetEditionColorByName(string edition)
    {
      if (string.IsNullOrEmpty(edition))
        return GetSkinColor(SkinColors.Blue);
      if (edition.Equals("Pro", StringComparison.InvariantCultureIgnoreCase))
        return GetSkinColor(SkinColors.Orange);
      if (edition.Equals("Std", StringComparison.InvariantCultureIgnoreCase))
        return GetSkinColor(SkinColors.Blue);
      if (edition.Equals("Ent", StringComparison.InvariantCultureIgnoreCase))
        return GetSkinColor(SkinColors.Red);
      return GetSkinColor(SkinColors.Green);
    }

    private static Color GetSkinColor(SkinColors skinColor)
    {
      if (ServiceManager.VisualStyle != null)
        return ServiceManager.VisualStyle.GetColor(skinColor);
      if (skinColor == SkinColors.Blue)
        return Color.FromArgb(0, 149, 215);
      if (skinColor == SkinColors.Orange)
        return Color.FromArgb(224, 76, 6);
      if (skinColor == SkinColors.Red)
        return Color.FromArgb(189, 30, 45);
      if (skinColor == SkinColors.Green)
        return Color.FromArgb(56, 138, 52);
      throw new NotSupportedException("Unknown color: " + skinColor.ToString());
    }
  }
}
