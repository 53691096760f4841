// Stand-in for the DevExpress.XtraGrid.Views.Grid option classes (DevExpress is not served): view, behaviour, find, menu, selection, customisation and filter options of a grid view.
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public enum GroupFooterShowMode
  {
    Hidden,
    VisibleIfExpanded,
    VisibleAlways
  }

  public partial class GridOptionsView
  {
    public bool ShowAutoFilterRow { get; set; }

    public bool ShowGroupPanel { get; set; } = true;

    public bool ShowIndicator { get; set; } = true;

    public bool ShowColumnHeaders { get; set; } = true;

    public ShowButtonModeEnum ShowButtonMode { get; set; }

    public GroupFooterShowMode GroupFooterShowMode { get; set; }

    public bool RowAutoHeight { get; set; }

    public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

    public NewItemRowPosition NewItemRowPosition { get; set; }

    public bool ShowDetailButtons { get; set; } = true;
  }

  public partial class GridOptionsBehavior
  {
    public bool Editable { get; set; } = true;

    public bool ReadOnly { get; set; }

    public EditorShowMode EditorShowMode { get; set; }

    public bool AutoSelectAllInEditor { get; set; } = true;

    public bool AutoPopulateColumns { get; set; } = true;
  }

  public class GridOptionsFind
  {
    public bool AllowFindPanel { get; set; } = true;

    public bool AlwaysVisible { get; set; }
  }

  public class GridOptionsMenu
  {
    public bool EnableColumnMenu { get; set; } = true;

    public bool EnableFooterMenu { get; set; } = true;

    public bool EnableGroupPanelMenu { get; set; } = true;

    public bool ShowAutoFilterRowItem { get; set; } = true;

    public bool ShowDateTimeGroupIntervalItems { get; set; } = true;

    public bool ShowGroupSortSummaryItems { get; set; } = true;
  }

  public partial class GridOptionsSelection
  {
    public bool MultiSelect { get; set; }

    public bool EnableAppearanceFocusedCell { get; set; } = true;

    public bool InvertSelection { get; set; }

    public bool EnableAppearanceFocusedRow { get; set; } = true;
  }

  public class GridOptionsCustomization
  {
    public bool AllowFilter { get; set; } = true;

    public bool AllowGroup { get; set; } = true;

    public bool AllowSort { get; set; } = true;

    public bool AllowColumnMoving { get; set; } = true;

    public bool AllowColumnResizing { get; set; } = true;
  }

  public class GridOptionsFilter
  {
    public bool AllowFilterEditor { get; set; } = true;
  }
}
