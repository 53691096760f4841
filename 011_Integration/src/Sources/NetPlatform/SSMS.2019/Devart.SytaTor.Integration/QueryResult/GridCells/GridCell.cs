/*
 * Identifies one grid cell by column and row and fetches its value from the shared storage on each
 * GetValue call, so the cell keeps no copy of the data.
 */
using System.Diagnostics;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    [DebuggerDisplay("[{ColumnIndex}, {RowIndex}]")]
    internal sealed class GridCell : IGridCell
    {
        private IGridStorage storage;
        public GridCell(IGridStorage storage, long id, int column, long row)
        {
            this.storage = storage;
            Id = id;
            ColumnIndex = column;
            RowIndex = row;
        }

        internal long Id { get; private set; }
        public int ColumnIndex { get; private set; }
        public long RowIndex { get; private set; }

        public object GetValue()
        {
            // Storage takes the row first, then the column.
            return storage.GetCellData(RowIndex, ColumnIndex);
        }
    }
}
