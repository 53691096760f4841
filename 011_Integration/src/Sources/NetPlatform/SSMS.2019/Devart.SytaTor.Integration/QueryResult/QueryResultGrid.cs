/*
 * Wraps a results grid control, received as an untyped object, by building one wrapper per
 * internal part (scrolling, storage, view info, columns, selection, keyboard) plus a padding
 * helper. The internal properties expose the concrete wrappers, while the IQueryResultGrid members
 * hand out the same instances through their interfaces. Disposing the control disposes this object
 * too, so the wrappers are released when the grid goes away.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class QueryResultGrid : IFocusable, IDisposable, IQueryResultGrid
    {
        private ScrollManagerWrapper scrollManager;
        private GridStorageWrapper gridStorage;
        private GridViewInfoWrapper gridViewInfo;
        private GridColumnsWrapper columns;
        private SelectionManagerWrapper selection;
        private GridKeyboardWrapper keyboard;
        private GridPadding gridPadding;
        private int bottonPadding;

        public QueryResultGrid(object grid)
        {
            // Assigned before the wrappers are built because ScrollManagerWrapper reads
            // GridControl from this instance inside its constructor.
            GridControl = (Control) grid;
            scrollManager = new ScrollManagerWrapper(this);
            gridStorage = new GridStorageWrapper(grid);
            gridViewInfo = new GridViewInfoWrapper(grid);
            columns = new GridColumnsWrapper(grid);
            selection = new SelectionManagerWrapper(this);
            keyboard = new GridKeyboardWrapper(grid);
            gridPadding = new GridPadding(this);
            // Ties this object's lifetime to the control, so closing the grid releases the
            // wrappers without an explicit Dispose call.
            GridControl.Disposed += GridControl_Disposed;
        }

        public bool IsDisposed { get; private set; }

        public Control GridControl { get; private set; }

        public int BottomPadding
        {
            get => bottonPadding;
            set
            {
                // Only a real change raises BottomPaddingChanged; setting the same value again
                // fires no event.
                if (bottonPadding != value)
                {
                    bottonPadding = value;
                    BottomPaddingChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        internal GridKeyboardWrapper KeyboardWrapper => keyboard;
        internal ScrollManagerWrapper ScrollManager => scrollManager;
        internal GridStorageWrapper GridStorage => gridStorage;
        internal GridViewInfoWrapper GridViewInfo => gridViewInfo;
        internal GridColumnsWrapper Columns => columns;
        internal SelectionManagerWrapper Selection => selection;
        public event EventHandler BottomPaddingChanged;
        IGridKeyboard IQueryResultGrid.Keyboard => keyboard;
        IScrollManager IQueryResultGrid.ScrollManager => scrollManager;
        IGridStorage IQueryResultGrid.GridStorage => gridStorage;
        IGridViewInfo IQueryResultGrid.GridViewInfo => gridViewInfo;
        IGridColumns IQueryResultGrid.Columns => columns;
        ISelectionManager IQueryResultGrid.Selection => selection;
        public bool IsFocused => GridControl.Focused;
        /// <summary>
        /// Read from the control's m_withHeader field by name on every access, not cached.
        /// </summary>
        public bool WithHeader => Accessor.Get<bool>(GridControl, "m_withHeader");
        public string GetFocusedCellText()
        {
            try
            {
                // Selection.CurrentColumn is a position in the columns list, and that entry's
                // ColumnIndex gives the storage column; if Columns[2] holds ColumnIndex 5, storage
                // column 5 is read. Any exception, such as a column position out of range, is
                // swallowed and null returned.
                return GridStorage.GetCellDataAsString(Selection.CurrentRow, columns.Columns[Selection.CurrentColumn].ColumnIndex);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Each part is disposed once and then nulled, so a second call, for example from the
        /// Disposed handler after an explicit Dispose, skips them. Afterwards GridControl is null,
        /// so members that use it, such as IsFocused, can no longer be called.
        /// </summary>
        public void Dispose()
        {
            if (gridPadding != null)
            {
                gridPadding.Dispose();
                gridPadding = null;
            }

            if (scrollManager != null)
            {
                scrollManager.Dispose();
                scrollManager = null;
            }

            if (gridStorage != null)
            {
                gridStorage.Dispose();
                gridStorage = null;
            }

            if (gridViewInfo != null)
            {
                gridViewInfo.Dispose();
                gridViewInfo = null;
            }

            if (selection != null)
            {
                selection.Dispose();
                selection = null;
            }

            if (columns != null)
            {
                columns.Dispose();
                columns = null;
            }

            if (keyboard != null)
            {
                keyboard.Dispose();
                keyboard = null;
            }

            if (GridControl != null)
            {
                GridControl = null;
            }
            IsDisposed = true;
        }

        private void GridControl_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }
    }
}
