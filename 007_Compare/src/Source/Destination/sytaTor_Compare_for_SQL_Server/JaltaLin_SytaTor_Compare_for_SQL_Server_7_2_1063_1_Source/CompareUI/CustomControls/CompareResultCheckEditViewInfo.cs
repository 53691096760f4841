/*
 * Layout for the compare-result check box: it is enabled only when the value is an ICheckable that
 * reports itself enabled, and its text is the value's ToString. Best fit adds the text beside the
 * glyph, and hot tracking is limited to the glyph area.
 */
using System;
using System.Drawing;
using Devart.Shell.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class CompareResultCheckEditViewInfo : CheckEditViewInfo
	{
		public override bool Enabled
		{
			get
			{
				if (!(EditValue is ICheckable checkable))
				{
					return false;
				}
				return checkable.Enabled;
			}
		}

		public override string DisplayText
		{
			get
			{
				if (EditValue != null)
				{
					return EditValue.ToString();
				}
				return string.Empty;
			}
		}

		public CompareResultCheckEditViewInfo(RepositoryItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Example: a 13x13 client with 40x16 text gives 53x16, then border bounds are added.
		/// </summary>
		public override Size CalcBestFit(Graphics graphics)
		{
			UpdatePainters();
			CalcBestFitTextSize(graphics);
			Size result = CalcClientSize(graphics);
			if (!base.TextSize.IsEmpty)
			{
				result.Width += base.TextSize.Width;
				result.Height = Math.Max(base.TextSize.Height, result.Height);
			}
			return base.BorderPainter.CalcBoundsByClientRectangle(new DevExpress.Utils.Drawing.BorderObjectInfoArgs(null, new Rectangle(Point.Empty, result), null)).Size;
		}

		/// <summary>
		/// For a non-empty hit, only points with X below 15 count as hot.
		/// </summary>
		protected override bool IsHotEdit(EditHitInfo hitInfo)
		{
			if (!hitInfo.IsEmpty)
			{
				if (hitInfo.IsInEdit)
				{
					return hitInfo.HitPoint.X < 15;
				}
				return false;
			}
			return base.IsHotEdit(hitInfo);
		}
	}
}
