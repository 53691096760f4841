/*
 * Wraps the storage object read from the grid's m_gridStorage field. Row counts, schema and cell
 * reads are forwarded to it by member name through Accessor. IsValid reports whether an object was
 * found, and Dispose clears the reference so IsValid becomes false.
 */
using System;
using System.Data;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class GridStorageWrapper: IGridStorage, IDisposable
    {
        private object gridStorage;

        public GridStorageWrapper(object grid)
        {
            gridStorage = Accessor.Get<object>(grid, "m_gridStorage");
        }

        public void Dispose()
        {
            gridStorage = null;
        }

        public bool IsValid
        {
            get { return gridStorage != null; }
        }

        public long RowsCount
        {
            // RowsCount calls the NumRows method, while TotalNumberOfRows below reads a member of
            // that name.
            get { return Accessor.Invoke<long>(gridStorage, "NumRows"); }
        }

        public long TotalNumberOfRows
        {
            get { return Accessor.Get<long>(gridStorage, "TotalNumberOfRows"); }
        }

        public DataTable SchemaTable
        {
            get { return Accessor.Get<DataTable>(gridStorage, "m_schemaTable"); }
        }

        public string GetCellDataAsString(long rowIndex, int colIndex)
        {
            // Passed on as a long row and an int column, the same argument types GetCellData uses.
            return Accessor.Invoke<string>(gridStorage, "GetCellDataAsString", rowIndex, colIndex);
        }

        public object GetCellData(long rowPosition, int columnPosition)
        {
            return Accessor.Invoke<object>(gridStorage, "GetCellData", rowPosition, columnPosition);
        }
    }
}
