// Stand-in for DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs (DevExpress is not served): a column header being drawn by the program's code.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

  public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs
  {
    public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, ObjectPainter painter, GridColumnInfoArgs info, AppearanceObject appearance)
      : base(cache, info.Bounds, appearance)
    {
      Painter = painter;
      Info = info;
    }

    public GridColumn Column
    {
      get { return Info.Column; }
    }

    public ObjectPainter Painter { get; private set; }

    public GridColumnInfoArgs Info { get; private set; }
  }
}
