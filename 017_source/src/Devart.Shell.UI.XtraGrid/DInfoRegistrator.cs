/*
 * Registers a grid view kind named "DGridView" that creates DGridView, DGridViewInfo and
 * DGridPainter. DGridControl adds it to its available views. The casts assume the view passed in
 * is a DGridView.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using Devart.Shell.UI.XtraGrid.Views.Grid;
using Devart.Shell.UI.XtraGrid.Views.Grid.Drawing;
using Devart.Shell.UI.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.Shell.UI.XtraGrid.Registrator
{
    /// <summary>
    /// Extended <see cref="GridInfoRegistrator"/>.
    /// </summary>
    public class DGridInfoRegistrator : GridInfoRegistrator
    {
        /// <inheritdoc />
        public override string ViewName => "DGridView";

        /// <inheritdoc />
        public override BaseView CreateView(GridControl grid)
        {
            // The new view is attached to the requesting grid.
            return new DGridView { GridControl = grid };
        }

        /// <inheritdoc />
        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new DGridViewInfo((DGridView) view);
        }

        /// <inheritdoc />
        public override BaseViewPainter CreatePainter(BaseView view)
        {
            return new DGridPainter((DGridView) view);
        }
    }
}
