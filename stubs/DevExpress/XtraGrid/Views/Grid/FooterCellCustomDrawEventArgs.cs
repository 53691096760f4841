// Stand-in for DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs (DevExpress is not served): a footer cell being drawn by the program's code.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

  public class FooterCellCustomDrawEventArgs : CustomDrawEventArgs
  {
    public FooterCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, GridColumn column)
      : base(cache, bounds, appearance)
    {
      Column = column;
    }

    public GridColumn Column { get; private set; }
  }
}
