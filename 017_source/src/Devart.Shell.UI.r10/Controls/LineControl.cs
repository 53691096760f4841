/*
 * Label that draws a separator line, vertically auto-sized and out of the tab order. A custom view
 * info recalculates the line geometry for left or center line placement when the line is not
 * vertical. The line starts at the padded left edge at half the control height; with no text, it
 * spans the full padded width and the second segment is cleared.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Layout;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.Controls
{
	public class LineControl : LabelControl
	{
		public LineControl() : base()
		{
			this.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
			this.LineVisible = true;
			this.TabStop = false;
		}

		protected override BaseStyleControlViewInfo CreateViewInfo()
		{
			return new LineControlViewInfo(this);
		}

		private class LineControlViewInfo : LabelControlViewInfo
		{
			public LineControlViewInfo(BaseStyleControl owner) : base(owner)
			{
			}

			protected override void CalcContentRect(System.Drawing.Rectangle bounds)
			{
				base.CalcContentRect(bounds);
				if (OwnerControl.LineLocation == DevExpress.XtraEditors.LineLocation.Left || OwnerControl.LineLocation == DevExpress.XtraEditors.LineLocation.Center)
				{
					if (OwnerControl.LineOrientation != LabelLineOrientation.Vertical)
					{
						this.GetLines();
						// Copies the recalculated points into the paint arguments so drawing uses
						// them.
						this.LabelInfoArgs.Assign(this);
					}
				}
			}

			private void GetLines()
			{
				// E.g. a 20-pixel-high control puts the line at y = 10; with text present, only
				// the start point changes.
				int height = OwnerControl.Height / 2;
				Line1[0] = new Point(PaddedRect.Left, height);
				if (EmptyLabel)
				{
					Line1[1] = new Point(PaddedRect.Right, height);
					Line2[0] = Line2[1] = Point.Empty;
				}
			}
		}
	}
}
