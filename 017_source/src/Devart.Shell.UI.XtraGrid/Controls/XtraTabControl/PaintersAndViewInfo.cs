/*
 * Supplies a skin-based tab paint style in which the page area is drawn without its border images,
 * either with none at all or keeping only the top one. The registrator carries one paint style
 * value and passes it to each painter and view info it creates, so both agree on which variant is
 * in effect. The view info decides where page content sits inside the page bounds. The painter
 * draws the page background through a skin element painter that zeroes the stretch-tile padding
 * edges it does not want.
 */
using Devart.Shell.UI.XtraTab;

namespace Devart.Shell.UI.XtraTab.Painting
{
    /// <summary>
    /// Contains <see cref="DevExpress.XtraTab.Drawing.BaseTabPainter"/> and <see cref="DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo"/> for <see cref="DXtraTabControl"/>.
    /// </summary>
    class NoBordersTabPaintStyle : DevExpress.XtraTab.Registrator.SkinViewInfoRegistrator
    {
        private string tabcontrolStyleName;
        private DXtraTabControlPaintStyle paintStyle;

        public NoBordersTabPaintStyle(DXtraTabControlPaintStyle paintStyle, string tabPaintStyleName)
        {
            this.paintStyle = paintStyle;
            this.tabcontrolStyleName = tabPaintStyleName;
        }

        /// <summary>
        /// This name is the key that a control's PaintStyleName must match for this registrator's
        /// painter and view info to be used.
        /// </summary>
        public override string ViewName => tabcontrolStyleName;

        public override DevExpress.XtraTab.Drawing.BaseTabPainter CreatePainter(DevExpress.XtraTab.IXtraTab owner)
        {
            return new XtraSkinTabPainter(paintStyle, owner);
        }

        public override DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo CreateViewInfo(DevExpress.XtraTab.IXtraTab owner)
        {
            return new XtraSkinTabControlViewInfo(paintStyle, owner);
        }
    }

    class XtraSkinTabControlViewInfo : DevExpress.XtraTab.ViewInfo.SkinTabControlViewInfo
    {
        private DXtraTabControlPaintStyle paintStyle;

        public XtraSkinTabControlViewInfo(DXtraTabControlPaintStyle paintStyle, DevExpress.XtraTab.IXtraTab owner)
            : base(owner)
        {
            this.paintStyle = paintStyle;
        }

        protected override System.Drawing.Rectangle CalcPageClientBounds()
        {
            // The graphics added here are released in the finally block even if measuring throws,
            // so each call stays balanced.
            GraphicsInfo.AddGraphics(null, null);
            System.Drawing.Rectangle r = this.PageBounds;
            try
            {
                var args = new DevExpress.Skins.SkinElementInfo(null, this.PageBounds);
                r = DevExpress.Utils.Drawing.ObjectPainter.GetObjectClientRectangle(
                GraphicsInfo.Graphics,
                DevExpress.Skins.SkinElementPainter.Default,
                args);
                // In TopBorder mode, the top of the client area follows the skin pane's client
                // rectangle, so content starts below the visible top border.
                if (paintStyle == DXtraTabControlPaintStyle.TopBorder)
                {
                    var prClientBounds = DevExpress.Utils.Drawing.ObjectPainter.GetObjectClientRectangle(
                        GraphicsInfo.Graphics,
                        DevExpress.Skins.SkinElementPainter.Default,
                        new DevExpress.Skins.SkinElementInfo(SkinPane, this.PageBounds));

                    // Moving the top edge down while shrinking the height by the same amount keeps
                    // the bottom fixed: if r.Y is 4 and the pane's client Y is 12, dtop is 8, r.Y
                    // becomes 12 and the height drops by 8.
                    int dtop = prClientBounds.Y - r.Y;
                    r.Y = prClientBounds.Y;
                    r.Height -= dtop;
                }
            }
            finally
            {
                GraphicsInfo.ReleaseGraphics();
            }
            return r;
        }
    }

    class SkinElementPainterCustom : DevExpress.Skins.SkinElementPainter
    {
        private DXtraTabControlPaintStyle paintStyle;

        public SkinElementPainterCustom(DXtraTabControlPaintStyle paintStyle)
        {
            this.paintStyle = paintStyle;
        }

        protected override void DrawImageStretchTile(DevExpress.Skins.SkinElementInfo ee,
                                               DevExpress.Skins.SkinPaddingEdges edges, System.Drawing.Image image,
                                               System.Drawing.Rectangle bounds, System.Drawing.Rectangle clipRect,
                                               DevExpress.Skins.SkinImageStretch skinimageStretch)
        {
            // NoBorders zeroes all four edges, so the image is stretched or tiled with no border
            // slices; any other style keeps only the incoming top edge.
            var paddingTopBorder = paintStyle == DXtraTabControlPaintStyle.NoBorders ? new DevExpress.Skins.SkinPaddingEdges(0) : new DevExpress.Skins.SkinPaddingEdges(0, edges.Top, 0, 0);

            var bounds2 = bounds;
            base.DrawImageStretchTile(ee, paddingTopBorder, image, bounds2, clipRect, skinimageStretch);
        }
    }

    class XtraSkinTabPainter : DevExpress.XtraTab.Drawing.SkinTabPainter
    {
        private DevExpress.Skins.SkinElementPainter skinElementPainterNoBorders;

        public XtraSkinTabPainter(DXtraTabControlPaintStyle paintStyle, DevExpress.XtraTab.IXtraTab owner)
            : base(owner)
        {
            // One custom element painter is created per tab painter and reused on every page draw.
            skinElementPainterNoBorders = new SkinElementPainterCustom(paintStyle);
        }
        protected override void DrawTabPage(DevExpress.XtraTab.Drawing.TabDrawArgs e)
        {
            // The page is drawn only when its bounds intersect the area that needs repainting.
            if (IsNeedDrawRect(e, e.ViewInfo.PageBounds))
            {
                DevExpress.XtraTab.ViewInfo.SkinTabControlViewInfo info = e.ViewInfo as DevExpress.XtraTab.ViewInfo.SkinTabControlViewInfo;
                UpdateClipRegion(e.Graphics);
                DrawSkinTabPage(e, info, info.PageBounds);
            }
        }

        void DrawSkinTabPage(DevExpress.XtraTab.Drawing.TabDrawArgs e, DevExpress.XtraTab.ViewInfo.SkinTabControlViewInfo info, System.Drawing.Rectangle pageBounds)
        {
            // With no selected page, Color.Empty is passed and the skin's own colour is left in
            // place.
            System.Drawing.Color col = info.SelectedTabPageViewInfo != null ? DevExpress.XtraTab.Drawing.SkinPageClientObjectInfo.CalcColor(info.SelectedTabPageViewInfo) : System.Drawing.Color.Empty;
            DevExpress.XtraTab.Drawing.SkinPageClientObjectInfo saInfo = new DevExpress.XtraTab.Drawing.SkinPageClientObjectInfo(info.SkinPane, pageBounds, col);
            // The second image frame is the inactive look, used only when the skin image has more
            // than one frame.
            if (info.AllowInactiveState && !info.IsActive && saInfo.Element.Image.ImageCount > 1)
            {
                saInfo.ImageIndex = 1;
            }

            // Drawing through the custom element painter is what removes the page borders that the
            // base skin painter would draw.
            DevExpress.Utils.Drawing.ObjectPainter.DrawObject(e.Cache, skinElementPainterNoBorders, saInfo);
        }
    }
}
