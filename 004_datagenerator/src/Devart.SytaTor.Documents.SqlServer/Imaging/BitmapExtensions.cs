using System.Windows.Media.Imaging;

namespace Imaging
{
    /// <summary>
    /// The Extensions class.
    /// </summary>
    internal static class BitmapExtensions
    {
        /// <summary>
        /// Converts a System.Drawing.Bitmap object to a System.Windows.Media.Imaging.BitmapSource.
        /// </summary>
        /// <param name="bitmap"> The .Bitmap object to convert.</param>
        /// <returns>The resulting BitmapSource.</returns>
        internal static BitmapSource ToWpfBitmapSource(this System.Drawing.Bitmap bitmap)
        {
            System.IntPtr lHBitmap = bitmap.GetHbitmap();

            BitmapSource destination = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                lHBitmap,
                System.IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            var storageWidth = destination.PixelWidth * destination.Format.BitsPerPixel;
            var pixels = new byte[storageWidth * destination.PixelHeight];

            destination.CopyPixels(pixels, storageWidth, 0);

            destination = BitmapSource.Create(bitmap.Width, bitmap.Height, bitmap.HorizontalResolution, bitmap.VerticalResolution, destination.Format, destination.Palette, pixels, storageWidth);

            Devart.Common.UnsafeNativeMethods.DeleteObject(lHBitmap);

            return destination;
        }

        /// <summary>
        /// Converts a System.Drawing.Color to a System.Windows.Media.Color.
        /// </summary>
        /// <param name="color">The .Color to convert.</param>
        /// <returns>The converted media color.</returns>
        internal static System.Windows.Media.Color ToWpfColor(this System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
