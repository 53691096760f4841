/*
 * Paints a rounded badge holding a short string in the top-right corner of a skinned tab header,
 * on top of the header the base skin painter has already drawn. DrawHeaderPage gets the string and
 * sizes from the owning control and picks colors by whether the tab is active. FillBadge and
 * FillRoundedRectangle then fill a rounded path, and DrawBadgeText centers the string over it.
 * Each drawing helper saves and restores the graphics smoothing mode, so the rest of the header
 * painting keeps its own setting.
 */
using Devart.SytaTor.Compare;
using Devart.Shell.Common.Utils;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Drawing;
using DevExpress.XtraTab.ViewInfo;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace gVDj
{
	internal class BadgeSkinTabPainter : SkinTabPainter
	{
		public BadgeSkinTabPainter(IXtraTab tabControl)
			: base(tabControl)
		{
		}

		protected override void DrawHeaderPage(TabDrawArgs e, BaseTabRowViewInfo headerInfo, BaseTabPageViewInfo viewInfo)
		{
			// The base header is drawn first so the badge is painted over it.
			base.DrawHeaderPage(e, headerInfo, viewInfo);
			WvgU wvgU = viewInfo.Page.TabControl as WvgU;
			XtraTabPage page = viewInfo.Page as XtraTabPage;
			string text = wvgU.jvg1(page);
			// When the string is null or empty, nothing beyond the normal header is drawn.
			if (!string.IsNullOrEmpty(text))
			{
				Font font = wvgU.NvgY();
				int width = (int)wvgU.YvgL(page).Width;
				int num = WinUtils.Scale(5);
				// The width is the reported width plus 5 scaled pixels, and the height is the
				// reported height plus 5 scaled pixels if the text contains "|", otherwise plus 4.
				int num2 = width + num;
				int width2 = (int)wvgU.YvgL(page).Height + (text.Contains("|") ? WinUtils.Scale(5) : WinUtils.Scale(4));
				int height = width2;
				// The larger of the two becomes the width, so the badge is never narrower than it
				// is tall. For example, height 20 and width 12+5=17 give a 20×20 badge with corner
				// radius min(8, 10)=8.
				int width3 = ((width2 > num2) ? width2 : num2);
				// The badge is right-aligned to the tab content and sits at its top edge.
				int x = viewInfo.Content.X + viewInfo.Content.Width - width3;
				int y = viewInfo.Content.Y;
				Rectangle rectangle = new Rectangle(x, y, width3, height);
				int radius = GetCornerRadius(rectangle, 8);
				ISkinProvider lookAndFeel = wvgU.LookAndFeel;
				Color color = (viewInfo.IsActiveState ? viewInfo.PaintAppearance.ForeColor : Color.FromArgb(50, CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.DisabledText]));
				FillBadge(e.Cache, rectangle, radius, color);
				// A one-character string is shifted one pixel to the right inside the badge.
				Rectangle textRect = ((text.Length != 1) ? rectangle : new Rectangle(rectangle.X + 1, rectangle.Y, rectangle.Width, rectangle.Height));
				Color textColor = (viewInfo.IsActiveState ? CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Window] : Color.FromArgb(200, CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.WindowText]));
				DrawBadgeText(e.Cache, textRect, text, textColor, font);
			}
		}

		private void DrawBadgeText(GraphicsCache gcache, Rectangle rect, string text, Color color, Font font)
		{
			if (!string.IsNullOrEmpty(text))
			{
				SmoothingMode smoothingMode = gcache.Graphics.SmoothingMode;
				gcache.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				using (StringFormat stringFormat = new StringFormat
				{
					Alignment = StringAlignment.Center,
					LineAlignment = StringAlignment.Center
				})
				{
					gcache.Graphics.DrawString(text, font, gcache.GetSolidBrush(color), rect, stringFormat);
				}
				gcache.Graphics.SmoothingMode = smoothingMode;
			}
		}

		private void FillBadge(GraphicsCache gcache, Rectangle rect, int radius, Color color)
		{
			radius = GetCornerRadius(rect, radius);
			FillRoundedRectangle(gcache, rect, gcache.GetSolidBrush(color), radius);
		}

		/// <summary>
		/// A radius of -1 means 5% of the width, with a minimum of 1; a width of 30 gives 1. Any
		/// other radius is capped at half the width.
		/// </summary>
		private int GetCornerRadius(Rectangle rect, int radius = -1)
		{
			if (radius != -1)
			{
				return System.Math.Min(radius, rect.Width / 2);
			}
			return System.Math.Max(1, (int)((float)rect.Width * 0.05f));
		}

		private GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int radius)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			SizeF size = new SizeF(radius * 2, radius * 2);
			PointF location = new PointF(rect.X, rect.Y);
			RectangleF arcRect = new RectangleF(location, size);
			// Corner arcs are added clockwise, starting at the top-left. GraphicsPath joins
			// consecutive arcs with straight edges, and FillPath closes the figure.
			graphicsPath.AddArc(arcRect, 180f, 90f);
			arcRect.X = rect.Right - radius * 2;
			graphicsPath.AddArc(arcRect, 270f, 90f);
			arcRect.Y = rect.Bottom - radius * 2;
			graphicsPath.AddArc(arcRect, 0f, 90f);
			arcRect.X = rect.X;
			graphicsPath.AddArc(arcRect, 90f, 90f);
			return graphicsPath;
		}

		protected void FillRoundedRectangle(GraphicsCache gcache, Rectangle rect, Brush brush, int radius)
		{
			SmoothingMode smoothingMode = gcache.Graphics.SmoothingMode;
			gcache.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			gcache.Graphics.FillPath(brush, CreateRoundedRectanglePath(rect, radius));
			gcache.Graphics.SmoothingMode = smoothingMode;
		}
	}
}
