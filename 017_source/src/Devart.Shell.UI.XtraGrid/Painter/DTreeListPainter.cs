/*
 * Draws the standard tree list, then paints a message from the DTreeList's provider when no nodes
 * are visible and no wait is in progress. The text area is the client rectangle inset by 8
 * DPI-scaled pixels per side. It is then shifted down by the column panel height and, when that
 * option is on, the auto-filter row height.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.ViewInfo;

namespace Devart.Shell.UI.XtraTreeList.Painter
{
    /// <summary>
    /// Tree list painter.
    /// </summary>
    public class DTreeListPainter : TreeListPainter
    {
        /// <inheritdoc />
        protected override void DoDrawCore(TreeListViewInfo viewInfo, GraphicsCache cache)
        {
            base.DoDrawCore(viewInfo, cache);

            var treeList = (DTreeList) viewInfo.TreeList;
            // Skipping while waiting prevents the empty message from appearing during loading.
            if (treeList.VisibleNodesCount == 0 && !treeList.IsWaiting)
            {
                var message = treeList.EmptyViewMessageProvider?.GetEmptyViewMessage(treeList);
                if (!string.IsNullOrEmpty(message))
                {
                    var rect = viewInfo.ViewRects.Client;
                    rect.X += cache.ScaleDPI.ScaleHorizontal(8);
                    rect.Y += cache.ScaleDPI.ScaleVertical(8);
                    rect.Width -= 2 * cache.ScaleDPI.ScaleHorizontal(8);
                    rect.Height -= 2 * cache.ScaleDPI.ScaleVertical(8);

                    rect.Y += viewInfo.ColumnPanelHeight;
                    rect.Height -= viewInfo.ColumnPanelHeight;

                    if (viewInfo.TreeList.OptionsView.ShowAutoFilterRow)
                    {
                        rect.Y += viewInfo.AutoFilterRowInfo.Bounds.Height;
                        rect.Height -= viewInfo.AutoFilterRowInfo.Bounds.Height;
                    }

                    using (var format = new StringFormat())
                    {
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        format.Trimming = StringTrimming.None;
                            
                        // Text is centered horizontally, top aligned and untrimmed, in the row
                        // font and color.
                        cache.DrawString(message, viewInfo.PaintAppearance.Row.Font, cache.GetSolidBrush(viewInfo.PaintAppearance.Row.ForeColor), rect, format);
                    }
                }
            }
        }
    }
}
