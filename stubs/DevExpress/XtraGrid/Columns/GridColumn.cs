// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): a grid view column bound to a field, with caption, width, visibility, sorting and grouping.
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    private readonly OptionsColumn optionsColumn = new OptionsColumn();
    private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
    private readonly AppearanceObject appearanceCell = new AppearanceObject();
    private string caption;
    private int width = 75;
    private int visibleIndex = -1;
    private ColumnSortOrder sortOrder;
    private int groupIndex = -1;
    private Type unboundType;

    public ColumnView View { get; internal set; }

    public string Name { get; set; } = string.Empty;

    public string FieldName { get; set; } = string.Empty;

    public string Caption
    {
      get { return string.IsNullOrEmpty(caption) ? FieldName : caption; }
      set { caption = value; }
    }

    public RepositoryItem ColumnEdit { get; set; }

    public OptionsColumn OptionsColumn
    {
      get { return optionsColumn; }
    }

    public OptionsColumnFilter OptionsFilter
    {
      get { return optionsFilter; }
    }

    public AppearanceObject AppearanceCell
    {
      get { return appearanceCell; }
    }

    public ShowButtonModeEnum ShowButtonMode { get; set; }

    public int AbsoluteIndex
    {
      get { return View != null ? View.Columns.IndexOf(this) : -1; }
    }

    public Type ColumnType
    {
      get { return View != null ? View.GetColumnType(this) ?? unboundType ?? typeof(object) : unboundType ?? typeof(object); }
    }

    public Type UnboundType
    {
      get { return unboundType; }
      set { unboundType = value; }
    }

    public int Width
    {
      get { return width; }
      set
      {
        if (width != value)
        {
          width = Math.Max(1, value);
          View?.OnColumnLayoutChanged(this);
        }
      }
    }

    public bool Visible
    {
      get { return visibleIndex >= 0; }
      set
      {
        if (value != Visible)
          VisibleIndex = value ? (View != null ? View.VisibleColumns.Count : 0) : -1;
      }
    }

    public int VisibleIndex
    {
      get { return visibleIndex; }
      set
      {
        if (visibleIndex != value)
        {
          int old = visibleIndex;
          visibleIndex = value < 0 ? -1 : value;
          View?.OnColumnVisibleIndexChanged(this, old);
        }
      }
    }

    public ColumnSortOrder SortOrder
    {
      get { return sortOrder; }
      set
      {
        if (sortOrder != value)
        {
          sortOrder = value;
          if (value == ColumnSortOrder.None)
            SortIndex = -1;
          else if (SortIndex < 0)
            SortIndex = View != null ? View.SortedColumnCount : 0;
          View?.OnColumnSortChanged(this);
        }
      }
    }

    public int SortIndex { get; set; } = -1;

    public ColumnSortMode SortMode { get; set; }

    public ColumnFilterInfo FilterInfo { get; set; } = new ColumnFilterInfo();

    public ColumnFilterMode FilterMode { get; set; }

    public int GroupIndex
    {
      get { return groupIndex; }
      set
      {
        if (groupIndex != value)
        {
          groupIndex = value;
          View?.OnColumnSortChanged(this);
        }
      }
    }

    internal void SetVisibleIndexCore(int value)
    {
      visibleIndex = value;
    }

    public void Group()
    {
      if (GroupIndex < 0)
        GroupIndex = View != null ? View.GroupedColumnCount : 0;
    }

    public override string ToString()
    {
      return Caption;
    }
  }
}
