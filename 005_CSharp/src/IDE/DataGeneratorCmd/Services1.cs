/*
 * Builds and caches product-branded images and picks a color for each product edition.
 * LoadSkinImage puts the edition text and a formatted ARGB color into a XAML template before
 * rendering it. AddOverlay draws a rendered XAML image onto a copy of a base image. Both results
 * stay in static fields until the visual style service raises StyleChanged, and OnStyleChanged
 * then clears them. Colors come from that service when it exists, and from fixed RGB values
 * otherwise.
 */
using System.Runtime.CompilerServices;
using System;
using System.Drawing;
using System.Text;

using Devart.Shell;
using Devart.Shell.Common;

namespace Licensing.Skins
{
    internal class ProductSkin
    {
        /// <summary>
        /// Set on the first AddOverlay call and reused after that, so later calls ignore their
        /// arguments until a style change clears it.
        /// </summary>
        private static Image overlayImage;
        private static Image skinImage;

        /// <summary>
        /// Registers the StyleChanged handler once the style service exists, and supplies a second
        /// callback that detaches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProductSkin() { ServiceManager.DoWhenServiceCreated<IVisualStyleService>(x => { x.StyleChanged += OnStyleChanged; }, x => { x.StyleChanged -= OnStyleChanged; }); }

        /// <summary>
        /// The copy is set to 96 DPI so the overlay lands at pixel offset (5,24) at size 64x74,
        /// whatever the source resolution.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image AddOverlay(Image image, string xaml) { if (overlayImage != null) { return overlayImage; } overlayImage = new Bitmap(image); ((Bitmap)overlayImage).SetResolution(96f, 96f); Graphics graphics = Graphics.FromImage(overlayImage); graphics.DrawImage(XamlImage.Load(xaml, 64, 74, false), 5, 24); graphics.Dispose(); return overlayImage; }

        /// <summary>
        /// Substitution runs only if the first marker appears in the template; otherwise the
        /// template renders unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image LoadSkinImage(IProductInfo product, string xaml) { if (skinImage != null) { return skinImage; } if (xaml.IndexOf(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(1272), StringComparison.InvariantCulture) >= 0) { var edition = product.GetString(ProductInfoString.Edition).ToUpper(); var builder = new StringBuilder(xaml); builder.Replace(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(1272), edition); var color = ParseSkinColor(edition); builder.Replace(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(1286), string.Format(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(1296), color.A, color.R, color.G, color.B)); xaml = builder.ToString(); } skinImage = XamlImage.Load(xaml, true); return skinImage; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetProductColor(IProductInfo product) { return ParseSkinColor(product.GetString(ProductInfoString.Edition)); }

        /// <summary>
        /// Edition comparisons ignore case. A null or empty edition gives Primary, the three named
        /// editions give Warning, Primary and Error, and any other gives Success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ParseSkinColor(string edition) { if (string.IsNullOrEmpty(edition)) { return GetSkinColor(SkinColors.Primary); } if (edition.Equals(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(830), StringComparison.InvariantCultureIgnoreCase)) { return GetSkinColor(SkinColors.Warning); } if (edition.Equals(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(800), StringComparison.InvariantCultureIgnoreCase)) { return GetSkinColor(SkinColors.Primary); } if (edition.Equals(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(868), StringComparison.InvariantCultureIgnoreCase)) { return GetSkinColor(SkinColors.Error); } return GetSkinColor(SkinColors.Success); }

        /// <summary>
        /// Used only when no style service exists: Primary becomes (0,149,215). Any enum value
        /// other than these four throws NotSupportedException with its name appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Color GetSkinColor(SkinColors color) { if (ServiceManager.VisualStyle != null) { return ServiceManager.VisualStyle.GetColor(color); } if (color == SkinColors.Primary) { return Color.FromArgb(0, 149, 215); } if (color == SkinColors.Warning) { return Color.FromArgb(224, 76, 6); } if (color == SkinColors.Error) { return Color.FromArgb(189, 30, 45); } if (color == SkinColors.Success) { return Color.FromArgb(56, 138, 52); } throw new NotSupportedException(UfYQe2t8djOyMw6K5dS.StringResources.WxUe0Y2YKh(1350) + color.ToString()); }

        /// <summary>
        /// Clearing both caches makes the next calls render again with the new style's colors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnStyleChanged(object sender, EventArgs e) { overlayImage = null; skinImage = null; }
    }
}
