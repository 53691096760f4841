using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.Shell.UI.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Extended <see cref="GridViewInfo"/>.
    /// </summary>
    public class DGridViewInfo : GridViewInfo
    {
        /// <inheritdoc />
        public DGridViewInfo(DGridView gridView) : base(gridView)
        {
        }

        /// <summary>
        /// Gets the FindPanel bounds.
        /// </summary>
        protected internal new Rectangle FindPanelBounds => base.FindPanelBounds;
    }
}
