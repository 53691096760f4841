// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): the group rows' format, indent, summary and appearance, and the focused row's cell values and editor.
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    private readonly GridViewAppearances appearance = new GridViewAppearances();
    private readonly GridGroupSummaryItemCollection groupSummary = new GridGroupSummaryItemCollection();

    public GridViewAppearances Appearance
    {
      get { return appearance; }
    }

    public GridGroupSummaryItemCollection GroupSummary
    {
      get { return groupSummary; }
    }

    public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";

    public int LevelIndent { get; set; } = -1;

    public object GetFocusedRowCellValue(string fieldName)
    {
      return GetRowCellValue(FocusedRowHandle, fieldName);
    }

    public void SetFocusedRowCellValue(string fieldName, object value)
    {
      SetRowCellValue(FocusedRowHandle, fieldName, value);
    }

    public void CloseEditor()
    {
      PostEditor();
      HideEditor();
    }
  }

  public partial class GridViewAppearances
  {
    private readonly AppearanceObject groupRow = new AppearanceObject();

    public AppearanceObject GroupRow
    {
      get { return groupRow; }
    }
  }

  public class GridGroupSummaryItem
  {
    public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName)
    {
      SummaryType = summaryType;
      FieldName = fieldName;
    }

    public SummaryItemType SummaryType { get; private set; }

    public string FieldName { get; private set; }

    public string DisplayFormat { get; set; }
  }

  public class GridGroupSummaryItemCollection : List<GridGroupSummaryItem>
  {
    public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName)
    {
      GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName);
      Add(item);
      return item;
    }
  }
}
