// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): the column's footer summary, its tool tip, minimum width and header image.
using System.Collections.Generic;
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    private readonly GridColumnSummaryItemCollection summary = new GridColumnSummaryItemCollection();

    public GridColumnSummaryItemCollection Summary
    {
      get { return summary; }
    }

    public GridColumnSummaryItem SummaryItem
    {
      get
      {
        if (summary.Count == 0)
          summary.Add(new GridColumnSummaryItem());
        return summary[0];
      }
    }

    public string ToolTip { get; set; }

    public int MinWidth { get; set; }

    public int ImageIndex { get; set; } = -1;
  }

  public class GridColumnSummaryItem
  {
    public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;

    public object Tag { get; set; }
  }

  public class GridColumnSummaryItemCollection : List<GridColumnSummaryItem>
  {
    public void BeginUpdate()
    {
    }

    public void EndUpdate()
    {
    }

    public void CancelUpdate()
    {
    }
  }
}
