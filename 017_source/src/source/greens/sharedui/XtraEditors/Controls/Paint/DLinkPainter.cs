/*
 * Label painter that draws a solid stripe in the text color down the left edge, over the base
 * border.
 */
using System.Drawing;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace Devart.Shell.UI.Internal
{
  internal class DLinkPainter : LabelControlPainter
  {
    protected override void DrawBorder(ControlGraphicsInfoArgs info)
    {
      base.DrawBorder(info);

      // The stripe is 4 px scaled by DPI and spans the full height: at 144 DPI, 144*4/96 = 6 px.
      info.Cache.FillRectangle(info.ViewInfo.PaintAppearance.ForeColor, new Rectangle(0, 0, (int)(info.Graphics.DpiX * 4 / 96), info.Bounds.Height));
    }
  }
}
