using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.UI.XtraGrid.Views.Grid
{
    /// <summary>
    /// Extended <see cref="GridView"/>.
    /// </summary>
    public class DGridView : GridView
    {
        /// <inheritdoc />
        protected override string ViewName => "DGridView";
    }
}
