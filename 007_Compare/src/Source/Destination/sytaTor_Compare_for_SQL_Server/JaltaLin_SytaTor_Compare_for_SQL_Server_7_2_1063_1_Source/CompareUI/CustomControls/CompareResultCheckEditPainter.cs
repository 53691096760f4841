/*
 * A painter for compare-result check editors that draws the display text itself, shifted right of
 * the check glyph. When the view info is enabled it then draws the glyph, with any state other
 * than Hot reset to Normal. When disabled, only the text is painted and no glyph is drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell.Common.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class CompareResultCheckEditPainter : CheckEditPainter
	{
		protected override void DrawCheck(ControlGraphicsInfoArgs info)
		{
			CheckEditViewInfo checkEditViewInfo = info.ViewInfo as CheckEditViewInfo;
			DrawBackground(info);
			if (checkEditViewInfo.Enabled)
			{
				// Pressed or other non-hot states are drawn as Normal, so the glyph only ever
				// looks normal or hot.
				if (checkEditViewInfo.CheckInfo.State != ObjectState.Hot)
				{
					checkEditViewInfo.CheckInfo.State = ObjectState.Normal;
				}
				base.DrawCheck(info);
			}
		}

		private void DrawBackground(ControlGraphicsInfoArgs info)
		{
			CompareResultCheckEditViewInfo compareResultCheckEditViewInfo = info.ViewInfo as CompareResultCheckEditViewInfo;
			// The text colour comes from PaintAppearance, while the font and string format come
			// from Appearance.
			SolidBrush brush = (SolidBrush)info.Cache.GetSolidBrush(compareResultCheckEditViewInfo.PaintAppearance.ForeColor);
			StringFormat stringFormat = compareResultCheckEditViewInfo.Appearance.GetStringFormat();
			// The text rectangle starts a scaled 20 units right of the check bounds and is
			// narrowed by the same amount, so it keeps the same right edge and clears the glyph.
			Rectangle rectangle = new Rectangle(compareResultCheckEditViewInfo.CheckInfo.Bounds.X + WinUtils.Scale(20), compareResultCheckEditViewInfo.CheckInfo.Bounds.Y, compareResultCheckEditViewInfo.CheckInfo.Bounds.Width - WinUtils.Scale(20), compareResultCheckEditViewInfo.CheckInfo.Bounds.Height);
			info.Cache.DrawString(compareResultCheckEditViewInfo.DisplayText, compareResultCheckEditViewInfo.Appearance.Font, brush, rectangle, stringFormat);
		}
	}
}
