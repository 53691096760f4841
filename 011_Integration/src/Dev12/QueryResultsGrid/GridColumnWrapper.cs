/*
 * Wraps a native grid column and reads its non-public members by name through Accessor each time a
 * property is read. The column type is the exception: it is read once, in the constructor.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class GridColumnWrapper : IGridColumn, IDisposable
    {
        private const int DataTextColumnType = 5;
        private const int DataStringColumnType = 1;

        public GridColumnWrapper(object column)
        {
            ColumnNative = column;
            ColumnType = Accessor.Get<int>(ColumnNative, "m_myColType");
        }

        public void Dispose()
        {
            ColumnNative = null;
        }

        public int ColumnType { get; private set; }

        public bool IsTextColumn
        {
            // A column counts as text when its type code equals either of the two constants above;
            // any other code counts as non-text.
            get { return ColumnType == DataTextColumnType || ColumnType == DataStringColumnType; }
        }

        public object ColumnNative { get; private set; }

        public TextFormatFlags TextFormat
        {
            get { return Accessor.Get<TextFormatFlags>(ColumnNative, "m_textFormat"); }
        }

        public int ColumnIndex
        {
            get { return Accessor.Get<int>(ColumnNative, "m_myColumnIndex"); }
        }

        public int WidthInPixels
        {
            // Read on every access, so it reflects the column's current width.
            get { return Accessor.Get<int>(ColumnNative, "WidthInPixels"); }
        }
    }
}
