/*
 * Draws initials badges for a license owner and keeps the last pair it drew. Both public calls go
 * through GetBadge, which builds a key from the names and colour. When that key differs from the
 * stored one, RenderImages redraws a 48-unit rectangle and a 16-unit circle, each scaled by the
 * given ScaleHelper. Both calls then return those shared images until the key changes again.
 */
namespace Badges
{
	using System.Drawing;
	using DevExpress.Utils.DPI;
	using DevExpress.Utils.Drawing;

	internal class BadgeRenderer
	{
		private Image largeImage;

		private Image smallImage;

		/// <summary>
		/// Key of the pair now held in largeImage and smallImage. It is null until the first call,
		/// so the first call always renders.
		/// </summary>
		private string cacheKey;

		public Image RectangleBadge(string firstName, string lastName, Color colorBackground, ScaleHelper scaleHelper)
		{
			return GetBadge(firstName, lastName, colorBackground, true, scaleHelper);
		}

		public Image CircleBadge(string firstName, string lastName, Color colorBackground, ScaleHelper scaleHelper)
		{
			return GetBadge(firstName, lastName, colorBackground, false, scaleHelper);
		}

		private Image GetBadge(string firstName, string lastName, Color colorBackground, bool large, ScaleHelper scaleHelper)
		{
			string key = BuildCacheKey(firstName, lastName, colorBackground);
			// The scale helper is not part of the key. A later call with the same names and colour
			// but a different scale gets the images drawn at the first scale.
			if (key != cacheKey)
			{
				RenderImages(key, firstName, lastName, colorBackground, scaleHelper);
				cacheKey = key;
			}
			if (large)
			{
				return largeImage;
			}
			return smallImage;
		}

		private string BuildCacheKey(string firstName, string lastName, Color colorBackground)
		{
			// Plain concatenation, e.g. "Jo", "Doe" and a colour named "Red" give "JoDoeRed".
			return firstName + lastName + colorBackground.Name;
		}

		private void RenderImages(string cacheKey, string firstName, string lastName, Color colorBackground, ScaleHelper scaleHelper)
		{
			int smallSize = 16;
			int largeSize = 48;
			largeImage = RenderImage(firstName, lastName, colorBackground, false, scaleHelper.ScaleHorizontal(largeSize), scaleHelper.ScaleVertical(largeSize));
			smallImage = RenderImage(firstName, lastName, colorBackground, true, scaleHelper.ScaleHorizontal(smallSize), scaleHelper.ScaleVertical(smallSize));
		}

		private static Image RenderImage(string firstName, string lastName, Color colorBackground, bool isCircle, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			Image image = bitmap;
			using (GraphicsCache graphicsCache = new GraphicsCache(Graphics.FromImage(image)))
			{
				graphicsCache.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphicsCache.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
				stringFormat.Alignment = System.Drawing.StringAlignment.Center;
				stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
				stringFormat.Trimming = System.Drawing.StringTrimming.None;
				stringFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
				using (System.Drawing.StringFormat format = stringFormat)
				{
					string initials = LicenseHelpers.LicenseHelper.GetBestAcronym(firstName, lastName);
					// With no initials nothing is drawn, and the caller gets a blank bitmap of the
					// requested size.
					if (!string.IsNullOrEmpty(initials))
					{
						using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(colorBackground))
						{
							if (isCircle)
							{
								// The ellipse is one pixel smaller than the bitmap, so its right
								// and bottom edges stay inside it.
								graphicsCache.FillEllipse(solidBrush, new RectangleF(0f, 0f, (float)(bitmap.Width - 1), (float)(bitmap.Height - 1)));
							}
							else
							{
								graphicsCache.FillRectangle(solidBrush, new RectangleF(0f, 0f, (float)bitmap.Width, (float)bitmap.Height));
							}
						}
						// Text height is half the width in pixels, e.g. a width of 48 gives
						// 24-pixel text. The string is centred, unwrapped and untrimmed in the
						// full rectangle.
						int fontSize = (int)((double)width * 0.5);
						using (System.Drawing.Font font = Devart.Shell.Common.Utils.WinUtils.IsWine() ? new Font(Devart.Shell.VisualStyleConstants.FontUI.FontFamily, (float)fontSize, GraphicsUnit.Pixel) : new Font("Segoe UI", (float)fontSize, GraphicsUnit.Pixel))
						{
							graphicsCache.Graphics.DrawString(initials, font, System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, 0, width, height), format);
						}
					}
				}
			}
			return image;
		}
	}
}
