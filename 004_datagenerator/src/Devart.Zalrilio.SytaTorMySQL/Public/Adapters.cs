/*
 * Converts GDI+ drawing types to their WPF counterparts. ToBitmapSource wraps the bitmap's GDI
 * handle in an interop source, copies its pixels into a managed buffer, rebuilds a source with the
 * original size and resolution, and only then releases the handle. ToMediaColor copies the alpha,
 * red, green and blue channels one to one.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Devart.Common;


namespace ImageExtensions
{
    internal static class BitmapExtensions
    {
        internal static BitmapSource ToBitmapSource(this Bitmap bitmap)
        {
            IntPtr preMultipliedBitmapHandle = bitmap.GetHbitmap();
            BitmapSource Bitmapt = Imaging.CreateBitmapSourceFromHBitmap(preMultipliedBitmapHandle, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            // We need to destroy the HBitmap pointer to avoid memory leak
            int stride = Bitmapt.PixelWidth * Bitmapt.Format.BitsPerPixel;
            byte[] pixelBuffer = new byte[stride * Bitmapt.PixelHeight];

            Bitmapt.CopyPixels(pixelBuffer, stride, 0);
            // The rebuilt source holds its own pixel buffer and keeps the bitmap's resolution, so
            // it stays usable after the handle is deleted below.
            Bitmapt = BitmapSource.Create(bitmap.Width, bitmap.Height, bitmap.HorizontalResolution, bitmap.VerticalResolution,
                                              Bitmapt.Format, Bitmapt.Palette, pixelBuffer, stride);

            UnsafeNativeMethods.DeleteObject(preMultipliedBitmapHandle);

            return Bitmapt;
        }

        internal static System.Windows.Media.Color ToMediaColor(this System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
