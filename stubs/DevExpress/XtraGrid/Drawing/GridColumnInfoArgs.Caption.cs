// Stand-in for DevExpress.XtraGrid.Drawing.GridColumnInfoArgs (DevExpress is not served): the header's caption, its place and the header's inner elements (none: plain WinForms headers).
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Drawing
{
  public partial class GridColumnInfoArgs
  {
    public string Caption
    {
      get { return Column != null ? Column.Caption : string.Empty; }
    }

    public Rectangle CaptionRect
    {
      get { return Bounds; }
    }

    public List<DrawElementInfo> InnerElements { get; } = new List<DrawElementInfo>();
  }
}
