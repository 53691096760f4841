// Stand-in for the DevExpress.XtraTreeList option classes (DevExpress is not served): behaviour, find, navigation, filter, selection and view options of a tree list.
namespace DevExpress.XtraTreeList
{
  public enum FilterMode
  {
    Default,
    Standard,
    Smart,
    Extended,
    ParentBranch,
    EntireBranch,
    Matches
  }

  public enum LineStyle
  {
    None,
    Percent50,
    Dark,
    Solid,
    Light,
    Wide,
    Large
  }

  public class TreeListOptionsBehavior
  {
    public bool Editable { get; set; } = true;
  }

  public class TreeListOptionsFind
  {
    public bool AllowFindPanel { get; set; } = true;
  }

  public class TreeListOptionsNavigation
  {
    public bool UseTabKey { get; set; } = true;
  }

  public class TreeListOptionsFilter
  {
    public bool ExpandNodesOnFiltering { get; set; }

    public FilterMode FilterMode { get; set; }
  }

  public class TreeListOptionsSelection
  {
    public bool EnableAppearanceFocusedCell { get; set; } = true;

    public bool MultiSelect { get; set; }
  }

  public class TreeListOptionsView
  {
    public bool ShowColumns { get; set; } = true;

    public bool ShowHorzLines { get; set; } = true;

    public bool ShowIndicator { get; set; } = true;

    public bool ShowVertLines { get; set; } = true;

    public bool ShowAutoFilterRow { get; set; }

    public LineStyle TreeLineStyle { get; set; }
  }
}
