/*
 * Draws the standard grid, then paints a message over an empty grid when no wait is in progress
 * and the control's provider returns non-empty text. The text area is the client bounds inset by 8
 * DPI-scaled pixels per side. It is then shifted down by the column header row, the auto-filter
 * row, each group panel row and the find panel, when those are shown. The casts require a
 * DGridControl and a DGridViewInfo.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.Shell.UI.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.Shell.UI.XtraGrid.Views.Grid.Drawing
{
    /// <summary>
    /// Extended <see cref="GridPainter"/>.
    /// </summary>
    public class DGridPainter : GridPainter
    {
        /// <inheritdoc />
        public DGridPainter(DGridView view) : base(view)
        {
        }

        /// <inheritdoc />
        public override void Draw(ViewDrawArgs e)
        {
            base.Draw(e);

            var gridControl = (DGridControl) e.ViewInfo.View.GridControl;
            // The message is suppressed while waiting, so an empty grid during loading does not
            // claim there is no data.
            if (View.RowCount == 0 && !gridControl.IsWaiting)
            {
                var message = gridControl.EmptyViewMessageProvider?.GetEmptyViewMessage(gridControl);
                if (!string.IsNullOrEmpty(message))
                {
                    var info = (DGridViewInfo) e.ViewInfo;
                    var rect = info.ClientBounds;
                    // If scaling turns 8 into 12, X and Y move by 12 and Width and Height shrink
                    // by 24, keeping the text inset on both sides.
                    rect.X += e.Cache.ScaleDPI.ScaleHorizontal(8);
                    rect.Y += e.Cache.ScaleDPI.ScaleVertical(8);
                    rect.Width -= 2 * e.Cache.ScaleDPI.ScaleHorizontal(8);
                    rect.Height -= 2 * e.Cache.ScaleDPI.ScaleVertical(8);

                    rect.Y += info.ColumnRowHeight;
                    rect.Height -= info.ColumnRowHeight;

                    var view = (DGridView) info.View;
                    if (view.OptionsView.ShowAutoFilterRow)
                    {
                        // The filter row's info can be absent from RowsInfo, so its height is
                        // added only when found.
                        var autofilterRow = info.RowsInfo.GetInfoByHandle(GridControl.AutoFilterRowHandle);
                        if (autofilterRow != null)
                        {
                            rect.Y += autofilterRow.Bounds.Height;
                            rect.Height -= autofilterRow.Bounds.Height;
                        }
                    }

                    if (view.OptionsView.ShowGroupPanel)
                    {
                        // Every group panel row's height is removed, not just the first.
                        foreach (GroupPanelRow groupPanelRow in info.GroupPanel.Rows)
                        {
                            rect.Y += groupPanelRow.Bounds.Height;
                            rect.Height -= groupPanelRow.Bounds.Height;
                        }
                    }

                    if (view.IsFindPanelVisible)
                    {
                        rect.Y += info.FindPanelBounds.Height;
                        rect.Height -= info.FindPanelBounds.Height;
                    }

                    using (var format = new StringFormat())
                    {
                        format.Alignment = StringAlignment.Center;
                        // Near line alignment places the text at the top of the remaining area,
                        // just under the shown panels. It is drawn in the row font and color.
                        format.LineAlignment = StringAlignment.Near;
                        format.Trimming = StringTrimming.None;
                        e.Cache.DrawString(message, info.PaintAppearance.Row.Font, e.Cache.GetSolidBrush(info.PaintAppearance.Row.ForeColor), rect, format);
                    }

                }
            }
        }
    }
}
