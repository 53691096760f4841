/*
 * Builds branding images once, caches them, and chooses a skin colour from a product name.
 * DrawLogo and LoadBanner each store the image they build in a static field. Every later call
 * returns that cached image, even if the arguments differ. LoadBanner fills placeholders in the
 * XAML with the product's upper-cased localized name and with an A, R, G, B colour from
 * GetSkinColor, then renders the result. GetSkinColor compares the name case-insensitively against
 * three encoded names, uses Orange3 for null or empty, and uses Red3 for anything else.
 */
using System;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using StringResources;

namespace ProductBranding
{
	internal class BrandingHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Image DrawLogo(Image background, string logo)
		{
			// On a cache hit the background and logo arguments are ignored.
			bool flag = BrandingHelper.logoImage != null;
			Image result;
			if (flag)
			{
				result = BrandingHelper.logoImage;
			}
			else
			{
				// Drawing goes onto a new Bitmap so the caller's background is not changed, and
				// the resolution is set to 96 dpi because DrawImage given only a position scales
				// the drawing by resolution.
				BrandingHelper.logoImage = new Bitmap(background);
				((Bitmap)BrandingHelper.logoImage).SetResolution(96f, 96f);
				Graphics graphics = Graphics.FromImage(BrandingHelper.logoImage);
				// The logo XAML is rendered at 64 by 74 and drawn with its top-left corner at (5,
				// 24).
				graphics.DrawImage(Devart.Shell.Common.XamlImage.Load(logo, 64, 74, false), 5, 24);
				// Only the Graphics is released here; the bitmap stays alive as the cached logo.
				graphics.Dispose();
				result = BrandingHelper.logoImage;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Image LoadBanner(Devart.Shell.IProductInfo product, string xaml)
		{
			bool flag = BrandingHelper.bannerImage != null;
			Image banner;
			if (flag)
			{
				banner = BrandingHelper.bannerImage;
			}
			else
			{
				// Substitution happens only when the name placeholder is present; otherwise the
				// XAML is rendered exactly as given.
				bool flag2 = xaml.IndexOf(EncodedStrings.Get(980), StringComparison.InvariantCulture) >= 0;
				if (flag2)
				{
					// Upper-casing does not change the colour chosen, because GetSkinColor
					// compares names ignoring case.
					string text = product.GetString(Devart.Shell.ProductInfoString.LocalizedName).ToUpper();
					StringBuilder stringBuilder = new StringBuilder(xaml);
					stringBuilder.Replace(EncodedStrings.Get(980), text);
					Color color = BrandingHelper.GetSkinColor(text);
					// The four colour components are passed to the format string in the order A,
					// R, G, B.
					stringBuilder.Replace(EncodedStrings.Get(994), string.Format(EncodedStrings.Get(1004), new object[]
					{
						color.A,
						color.R,
						color.G,
						color.B
					}));
					xaml = stringBuilder.ToString();
				}
				// The result is cached whether or not any substitution took place.
				BrandingHelper.bannerImage = Devart.Shell.Common.XamlImage.Load(xaml, true);
				banner = BrandingHelper.bannerImage;
			}
			return banner;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color GetBrandColor(Devart.Shell.IProductInfo product)
		{
			return BrandingHelper.GetSkinColor(product.GetString(Devart.Shell.ProductInfoString.LocalizedName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color GetSkinColor(string name)
		{
			// A null or empty name gets Orange3, the same colour as the second named match.
			bool flag = string.IsNullOrEmpty(name);
			Color result;
			if (flag)
			{
				result = Devart.Shell.ServiceManager.VisualStyle.GetColor(Devart.Shell.SkinColors.Orange3);
			}
			else
			{
				bool flag2 = name.Equals(EncodedStrings.Get(1058), StringComparison.InvariantCultureIgnoreCase);
				if (flag2)
				{
					result = Devart.Shell.ServiceManager.VisualStyle.GetColor(Devart.Shell.SkinColors.Teal3);
				}
				else
				{
					bool flag3 = name.Equals(EncodedStrings.Get(206), StringComparison.InvariantCultureIgnoreCase);
					if (flag3)
					{
						result = Devart.Shell.ServiceManager.VisualStyle.GetColor(Devart.Shell.SkinColors.Orange3);
					}
					else
					{
						bool flag4 = name.Equals(EncodedStrings.Get(1068), StringComparison.InvariantCultureIgnoreCase);
						if (flag4)
						{
							result = Devart.Shell.ServiceManager.VisualStyle.GetColor(Devart.Shell.SkinColors.Green3);
						}
						else
						{
							// Any name that matches none of the three gets Red3.
							result = Devart.Shell.ServiceManager.VisualStyle.GetColor(Devart.Shell.SkinColors.Red3);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// These static fields are shared by all callers and are never cleared in this class.
		/// </summary>
		private static Image logoImage;

		private static Image bannerImage;
	}
}
