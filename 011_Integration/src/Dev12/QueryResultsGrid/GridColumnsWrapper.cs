/*
 * Presents the columns of a native grid as a list of GridColumnWrapper objects. The constructor
 * reads the grid's m_Columns collection, subscribes to its ColumnsReordered event and fills the
 * list. Each reorder rebuilds the whole list in the native collection's current order, then raises
 * this class's own ColumnsReordered. Dispose disposes every wrapper and detaches from the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class GridColumnsWrapper: IGridColumns, IDisposable
    {
        private object grid;

        public GridColumnsWrapper(object grid)
        {
            this.grid = grid;
            ColumnsNative = grid.Get<ICollection>("m_Columns");
            grid.AddEventHandler("ColumnsReordered", OnColumnsReordered);
            
            // Capacity is sized to the current native column count.
            Columns = new List<IGridColumn>(ColumnsNative.Count);
            UpdateColumns();
        }

        public void Dispose()
        {
            // The null checks let Dispose run more than once.
            if (Columns != null)
            {
                foreach (var gridColumn in Columns)
                {
                    ((IDisposable)gridColumn).Dispose();
                }
                Columns.Clear();
                Columns = null;
            }
            if (grid != null)
            {
                grid.RemoveEventHandler("ColumnsReordered", OnColumnsReordered);
                grid = null;
                ColumnsNative = null;
            }
        }

        public event EventHandler ColumnsReordered;

        public IList<IGridColumn> Columns { get; private set; }

        public bool HasNonScrollableColumns
        {
            get { return grid.Get<bool>("HasNonScrollableColumns"); }
        }

        public int GetColumnIndex(int column)
        {
            // This is a linear search from a native column index to a list position. For example,
            // with native indexes 2, 0, 1 in the list, asking for 0 returns 1; an index not in the
            // list returns -1.
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].ColumnIndex ==  column)
                {
                    return i;
                }
            }
            return -1;
        }

        private void UpdateColumns()
        {
            // Cleared and refilled so that list positions match the native order after a reorder.
            Columns.Clear();
            foreach (object gridColumn in ColumnsNative)
            {
                Columns.Add(new GridColumnWrapper(gridColumn));
            }
        }

        private void OnColumnsReordered(object sender, EventArgs args)
        {
            UpdateColumns();
            // Subscribers run after the list has already been rebuilt.
            ColumnsReordered?.Invoke(this, EventArgs.Empty);
        }

        private ICollection ColumnsNative { get; set; }
    }
}
