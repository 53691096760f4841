/*
 * Overlays a LoadingCircle spinner on an owner control. The spinner stretches over the owner's
 * client area and tracks its size changes. Behind the spokes, the captured parent image is dimmed
 * with a translucent overlay color. Creating the handle sizes the control, captures that image and
 * starts the animation. Disposal unhooks the owner's SizeChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
namespace QeIB
{	   
	internal class ThemedWaitControl : LoadingCircle
	{
		private Control owner;

		private Color overlayColor;

		public ThemedWaitControl(Control owner, Color overlayColor)
		{
			base.Margin = new Padding(0);
			base.Padding = new Padding(0);
			base.BackColor = Color.Transparent;
			this.OwnerControl = owner;
			this.OverlayColor = overlayColor;
			// Opaque is turned off so the background is painted, and Selectable is turned off so
			// the spinner cannot take focus.
			base.SetStyle(ControlStyles.Opaque | ControlStyles.Selectable, false);
			base.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			// Each size goes through WinUtils.Scale once here, so scaling again elsewhere would
			// apply it twice.
			this.InnerCircleRadius = WinUtils.Scale(this.InnerCircleRadius);
			this.OuterCircleRadius = WinUtils.Scale(this.OuterCircleRadius);
			this.SpokeThickness = WinUtils.Scale(this.SpokeThickness);
			this.OwnerControl.SizeChanged += new EventHandler(this.OnOwnerSizeChanged);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Unsubscribing removes the owner's reference to this disposed control and stops
			// further FitToOwner calls.
			if (disposing && this.OwnerControl != null)
			{
				this.OwnerControl.SizeChanged -= new EventHandler(this.OnOwnerSizeChanged);
				this.OwnerControl = null;
			}
		}

		private Control OwnerControl
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}

		private Color OverlayColor
		{
			get
			{
				return this.overlayColor;
			}
			set
			{
				this.overlayColor = value;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// Bounds are fitted before the parent image is captured and the animation starts.
			this.FitToOwner();
			this.UpdateParentBitmap();
			this.Active = true;
			base.OnHandleCreated(e);
		}

		protected override void DrawParentBitmap(Bitmap bitmap)
		{
			base.DrawParentBitmap(bitmap);
			// An alpha of 100 out of 255 gives roughly 39% coverage, so the owner's content stays
			// faintly visible.
			SolidBrush solidBrush = new SolidBrush(Color.FromArgb(100, this.OverlayColor));
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.FillRectangle(solidBrush, new RectangleF(0f, 0f, bitmap.Width, bitmap.Height));
			solidBrush.Dispose();
			graphics.Dispose();
		}

		private void OnOwnerSizeChanged(object sender, EventArgs e)
		{
			this.FitToOwner();
		}

		private void FitToOwner()
		{
			// An owner with a 400x300 client area gives bounds (0, 0, 400, 300).
			base.Top = 0;
			base.Left = 0;
			base.Width = this.OwnerControl.ClientSize.Width;
			base.Height = this.OwnerControl.ClientSize.Height;
		}
	}

}
