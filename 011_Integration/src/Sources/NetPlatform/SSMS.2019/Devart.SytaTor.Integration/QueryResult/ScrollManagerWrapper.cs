/*
 * Exposes the grid's internal scroll manager, taken from the control's m_scrollMgr field, through
 * typed properties that read the named members on every access, so each value reflects the scroll
 * state at the moment it is read. Operations that change scrolling are forwarded by method name,
 * either to the scroll manager or to the grid control.
 */
using System;
using System.Drawing;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class ScrollManagerWrapper : IScrollManager, IDisposable
    {
        private QueryResultGrid queryGrid;
        private object scrollManagerNative;

        public ScrollManagerWrapper(QueryResultGrid queryGrid)
        {
            this.queryGrid = queryGrid;
            scrollManagerNative = queryGrid.GridControl.Get<object>("m_scrollMgr");
            // Read once from the scroll manager's type rather than the instance and kept for the
            // wrapper's lifetime.
            GridLineWidth = scrollManagerNative.GetType().Get<int>("GRID_LINE_WIDTH");
        }

        public void Dispose()
        {
            // Only drops the reference to the scroll manager; nothing on the grid itself is
            // released.
            scrollManagerNative = null;
        }

        public int GridLineWidth { get; private set; }
        public bool HasVertialScroll => FirstRowIndex == 0 && LastRowIndex < RowsNumber;
        public int FirstColumnIndex => Accessor.Get<int>(scrollManagerNative, "FirstColumnIndex");
        public int LastColumnIndex => Accessor.Get<int>(scrollManagerNative, "LastColumnIndex");
        public long FirstRowIndex => Accessor.Get<long>(scrollManagerNative, "FirstRowIndex");
        public long LastRowIndex => Accessor.Get<long>(scrollManagerNative, "LastRowIndex");
        public int CellHeight => Accessor.Get<int>(scrollManagerNative, "CellHeight");
        public uint FirstScrollableRowIndex => Accessor.Get<uint>(scrollManagerNative, "FirstScrollableRowIndex");
        public int FirstScrollableColumnIndex => Accessor.Get<int>(scrollManagerNative, "FirstScrollableColumnIndex");
        public int FirstColumnPos => Accessor.Get<int>(scrollManagerNative, "FirstColumnPos");
        public int FirstRowPos => Accessor.Get<int>(scrollManagerNative, "FirstRowPos");
        public long RowsNumber => Accessor.Get<long>(scrollManagerNative, "RowsNumber");

        public void EnsureCellIsVisible(long rowIndex, int colIndex)
        {
            // The incoming index is first translated through Columns.GetColumnIndex; a negative
            // result means there is no matching column, so the method returns without scrolling.
            var colIndex1 = queryGrid.Columns.GetColumnIndex(colIndex);
            if (colIndex1 < 0)
            {
                return;
            }
            Accessor.InvokeVoid(scrollManagerNative, "EnsureCellIsVisible", rowIndex, colIndex1);
        }

        internal void OnSAChange(Rectangle rect)
        {
            Accessor.InvokeVoid(scrollManagerNative, "OnSAChange", rect);
        }

        internal void UpdateScrollableAreaRect()
        {
            // Unlike the other calls, this one targets the grid control rather than the scroll
            // manager, so it depends on queryGrid.GridControl still being set.
            Accessor.InvokeVoid(queryGrid.GridControl, "UpdateScrollableAreaRect");
        }
    }
}
