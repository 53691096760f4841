/*
 * Exposes a native grid's header height, scrollable area and cell fonts by reading, writing or
 * invoking its members by name through Accessor.
 */
using System;
using System.Drawing;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class GridViewInfoWrapper : IGridViewInfo, IDisposable
    {
        private object grid;

        public GridViewInfoWrapper(object grid)
        {
            this.grid = grid;
        }

        public void Dispose()
        {
            grid = null;
        }

        public int HeaderHeight
        {
            get { return Accessor.Get<int>(grid, "HeaderHeight"); }
        }

        public Rectangle ScrollableArea
        {
            get { return Accessor.Get<Rectangle>(grid, "m_scrollableArea"); }
            // This setter only writes m_scrollableArea; GridPadding calls the scroll manager's
            // OnSAChange itself after assigning.
            set { Accessor.Set(grid, "m_scrollableArea", value); }
        }

        public Font GetCellFont(long rowIndex, object gridColumn)
        {
            // The row index and column object are passed to the grid's GetCellFont exactly as
            // given.
            return Accessor.Invoke<Font>(grid, "GetCellFont", rowIndex, gridColumn);
        }
    }
}
