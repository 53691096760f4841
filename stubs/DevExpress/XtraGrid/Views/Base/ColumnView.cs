// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress is not served): the rows of the grid's data source seen through the columns, filtered by ActiveFilterString and the find text, sorted by the sorted columns, with the focused and selected rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class ColumnView : BaseView
  {
    private readonly GridColumnCollection columns;
    private readonly List<GridColumn> visibleColumns = new List<GridColumn>();
    private readonly ViewDataController dataController;
    private readonly List<int> rows = new List<int>();
    private readonly HashSet<int> selectedRows = new HashSet<int>();
    private readonly Dictionary<GridColumn, Dictionary<object, object>> unboundValues = new Dictionary<GridColumn, Dictionary<object, object>>();
    private IList list;
    private PropertyDescriptorCollection properties;
    private string activeFilterString = string.Empty;
    private CriteriaOperator activeFilterCriteria;
    private bool activeFilterEnabled = true;
    private string findFilterText = string.Empty;
    private int focusedRowHandle = GridControl.InvalidRowHandle;
    private GridColumn focusedColumn;
    private int dataUpdateCount;
    private int selectionCount;

    public event CellValueChangedEventHandler CellValueChanged;

    public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

    public event SelectionChangedEventHandler SelectionChanged;

    public event FocusedRowChangedEventHandler FocusedRowChanged;

    public event InvalidValueExceptionEventHandler InvalidValueException;

    protected ColumnView()
    {
      columns = new GridColumnCollection(this);
      dataController = new ViewDataController(this);
    }

    public GridColumnCollection Columns
    {
      get { return columns; }
    }

    public GridColumnReadOnlyCollection VisibleColumns
    {
      get { return new GridColumnReadOnlyCollection(visibleColumns); }
    }

    public BaseGridController DataController
    {
      get { return dataController; }
    }

    public override int RowCount
    {
      get { return rows.Count; }
    }

    public string ActiveFilterString
    {
      get { return activeFilterString; }
      set
      {
        value = value ?? string.Empty;
        if (activeFilterString != value)
        {
          activeFilterCriteria = CriteriaOperator.Parse(value);
          activeFilterString = value;
          RefreshRows();
        }
      }
    }

    public CriteriaOperator ActiveFilterCriteria
    {
      get { return activeFilterCriteria; }
      set { ActiveFilterString = value == null ? string.Empty : value.ToString(); }
    }

    public bool ActiveFilterEnabled
    {
      get { return activeFilterEnabled; }
      set
      {
        if (activeFilterEnabled != value)
        {
          activeFilterEnabled = value;
          RefreshRows();
        }
      }
    }

    public string FindFilterText
    {
      get { return findFilterText; }
      set
      {
        value = value ?? string.Empty;
        if (findFilterText != value)
        {
          findFilterText = value;
          RefreshRows();
        }
      }
    }

    public int FocusedRowHandle
    {
      get { return focusedRowHandle; }
      set { DoChangeFocusedRowInternal(value, true); }
    }

    public GridColumn FocusedColumn
    {
      get { return focusedColumn ?? (VisibleColumns.Count > 0 ? VisibleColumns[0] : null); }
      set { SetFocusedColumn(value); }
    }

    public int SelectedRowsCount
    {
      get { return selectedRows.Count; }
    }

    public int TopRowIndex
    {
      get { return GridControl != null ? GridControl.TopRowIndex : 0; }
      set
      {
        if (GridControl != null)
          GridControl.TopRowIndex = value;
      }
    }

    internal int SortedColumnCount
    {
      get { return columns.Count(c => c.SortOrder != ColumnSortOrder.None); }
    }

    internal int GroupedColumnCount
    {
      get { return columns.Count(c => c.GroupIndex >= 0); }
    }

    public override void RefreshData()
    {
      RefreshRows();
    }

    public override void BeginDataUpdate()
    {
      dataUpdateCount++;
    }

    public override void EndDataUpdate()
    {
      EndDataUpdateCore(false);
    }

    protected void EndDataUpdateCore(bool sortOnly)
    {
      if (dataUpdateCount > 0 && --dataUpdateCount == 0)
        RefreshRows();
    }

    public void PopulateColumns()
    {
      BeginUpdate();
      try
      {
        columns.Clear();
        if (properties != null)
        {
          foreach (PropertyDescriptor property in properties)
          {
            if (property.IsBrowsable)
              columns.AddField(property.Name).Caption = property.DisplayName;
          }
        }
        OnPopulateColumns();
      }
      finally
      {
        EndUpdate();
      }
    }

    protected virtual void OnPopulateColumns()
    {
    }

    public bool IsValidRowHandle(int rowHandle)
    {
      return rowHandle >= 0 && rowHandle < rows.Count;
    }

    public bool IsDataRow(int rowHandle)
    {
      return IsValidRowHandle(rowHandle);
    }

    public bool IsGroupRow(int rowHandle)
    {
      return false;
    }

    public int GetVisibleRowHandle(int rowVisibleIndex)
    {
      return rowVisibleIndex >= 0 && rowVisibleIndex < rows.Count ? rowVisibleIndex : GridControl.InvalidRowHandle;
    }

    public int GetDataSourceRowIndex(int rowHandle)
    {
      return IsValidRowHandle(rowHandle) ? rows[rowHandle] : -1;
    }

    public int GetRowHandle(int dataSourceIndex)
    {
      int index = rows.IndexOf(dataSourceIndex);
      return index >= 0 ? index : GridControl.InvalidRowHandle;
    }

    public object GetRow(int rowHandle)
    {
      return IsValidRowHandle(rowHandle) ? list[rows[rowHandle]] : null;
    }

    public DataRow GetDataRow(int rowHandle)
    {
      var view = GetRow(rowHandle) as DataRowView;
      return view != null ? view.Row : null;
    }

    public object GetRowCellValue(int rowHandle, GridColumn column)
    {
      return IsValidRowHandle(rowHandle) && column != null ? GetListSourceValue(rows[rowHandle], column) : null;
    }

    public object GetRowCellValue(int rowHandle, string fieldName)
    {
      return GetRowCellValue(rowHandle, columns[fieldName]);
    }

    public void SetRowCellValue(int rowHandle, GridColumn column, object value)
    {
      if (!IsValidRowHandle(rowHandle) || column == null)
        return;
      int listIndex = rows[rowHandle];
      object item = list[listIndex];
      PropertyDescriptor property = GetProperty(column);
      if (property != null)
      {
        object converted = ConvertTo(value, property.PropertyType);
        property.SetValue(item, converted);
        var editable = item as IEditableObject;
        if (editable != null)
          editable.EndEdit();
      }
      else
      {
        Dictionary<object, object> values;
        if (!unboundValues.TryGetValue(column, out values))
          unboundValues[column] = values = new Dictionary<object, object>();
        values[item] = value;
      }
      RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, GetListSourceValue(listIndex, column)));
      GridControl?.InvalidateRow(rowHandle);
    }

    public void SetRowCellValue(int rowHandle, string fieldName, object value)
    {
      SetRowCellValue(rowHandle, columns[fieldName], value);
    }

    public string GetRowCellDisplayText(int rowHandle, GridColumn column)
    {
      object value = GetRowCellValue(rowHandle, column);
      string text = GetRowCellDisplayTextCore(rowHandle, column, null, value, false);
      var e = new CustomColumnDisplayTextEventArgs(column, value, text, rowHandle);
      RaiseCustomColumnDisplayText(e);
      return e.DisplayText;
    }

    protected virtual string GetRowCellDisplayTextCore(int rowHandle, GridColumn column, DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo bev, object value, bool forGroupRow)
    {
      if (value == null || value is DBNull)
        return string.Empty;
      return Convert.ToString(value, CultureInfo.CurrentCulture);
    }

    protected virtual void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
    {
      CustomColumnDisplayText?.Invoke(this, e);
    }

    protected virtual void RaiseCellValueChanged(CellValueChangedEventArgs e)
    {
      CellValueChanged?.Invoke(this, e);
    }

    protected virtual void RaiseInvalidValueException(InvalidValueExceptionEventArgs e)
    {
      InvalidValueException?.Invoke(this, e);
    }

    internal void RaiseInvalidValueExceptionInternal(InvalidValueExceptionEventArgs e)
    {
      RaiseInvalidValueException(e);
    }

    public int[] GetSelectedRows()
    {
      return selectedRows.OrderBy(r => r).ToArray();
    }

    public bool IsRowSelected(int rowHandle)
    {
      return selectedRows.Contains(rowHandle);
    }

    public void SelectRow(int rowHandle)
    {
      if (IsValidRowHandle(rowHandle) && selectedRows.Add(rowHandle))
        OnSelectionChanged(CollectionChangeAction.Add, rowHandle);
    }

    public void UnselectRow(int rowHandle)
    {
      if (selectedRows.Remove(rowHandle))
        OnSelectionChanged(CollectionChangeAction.Remove, rowHandle);
    }

    public void ClearSelection()
    {
      if (selectedRows.Count > 0)
      {
        selectedRows.Clear();
        OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
      }
    }

    public void BeginSelection()
    {
      selectionCount++;
    }

    public void EndSelection()
    {
      if (selectionCount > 0 && --selectionCount == 0)
      {
        GridControl?.SyncSelection(this);
        SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
      }
    }

    public void ClearSorting()
    {
      BeginDataUpdate();
      try
      {
        foreach (GridColumn column in columns)
        {
          if (column.GroupIndex < 0)
            column.SortOrder = ColumnSortOrder.None;
        }
      }
      finally
      {
        EndDataUpdate();
      }
    }

    protected virtual void DoChangeFocusedRowInternal(int newRowHandle, bool updateCurrentRow)
    {
      if (!IsValidRowHandle(newRowHandle))
        newRowHandle = rows.Count > 0 && newRowHandle != GridControl.InvalidRowHandle ? Math.Max(0, Math.Min(newRowHandle, rows.Count - 1)) : GridControl.InvalidRowHandle;
      if (focusedRowHandle == newRowHandle)
        return;
      int old = focusedRowHandle;
      focusedRowHandle = newRowHandle;
      GridControl?.SyncFocus(this);
      FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, newRowHandle));
    }

    internal Type GetColumnType(GridColumn column)
    {
      PropertyDescriptor property = GetProperty(column);
      return property != null ? property.PropertyType : null;
    }

    internal void OnColumnsChanged()
    {
      visibleColumns.Clear();
      visibleColumns.AddRange(columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex));
      Renumber();
      LayoutChanged();
    }

    internal void OnColumnVisibleIndexChanged(GridColumn column, int oldIndex)
    {
      if (!columns.Contains(column))
        return;
      int newIndex = column.VisibleIndex;
      visibleColumns.Remove(column);
      if (newIndex >= 0)
        visibleColumns.Insert(Math.Min(newIndex, visibleColumns.Count), column);
      Renumber();
      LayoutChanged();
    }

    internal void OnColumnLayoutChanged(GridColumn column)
    {
      LayoutChanged();
    }

    internal void OnColumnSortChanged(GridColumn column)
    {
      RefreshRows();
    }

    internal void SetFocusedRowFromGrid(int rowHandle, GridColumn column)
    {
      if (column != null)
        SetFocusedColumn(column);
      DoChangeFocusedRowInternal(rowHandle, true);
    }

    internal void SetSelectionFromGrid(IEnumerable<int> handles)
    {
      selectedRows.Clear();
      foreach (int handle in handles)
        selectedRows.Add(handle);
      SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
    }

    internal override void OnGridControlChanged()
    {
      RefreshListSource();
    }

    internal void RefreshListSource(bool populateColumns = true)
    {
      object dataSource = GridControl != null ? GridControl.DataSource : null;
      string dataMember = GridControl != null ? GridControl.DataMember : string.Empty;
      if (list is IBindingList)
        ((IBindingList)list).ListChanged -= OnListChanged;
      list = ListSourceHelper.GetList(dataSource, dataMember);
      if (list is IBindingList)
        ((IBindingList)list).ListChanged += OnListChanged;
      properties = ListSourceHelper.GetItemProperties(list);
      if (populateColumns && columns.Count == 0 && properties != null && properties.Count > 0 && !IsLockUpdate)
        PopulateColumns();
      RefreshRows();
    }

    private void OnListChanged(object sender, ListChangedEventArgs e)
    {
      if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
        RefreshListSource(false);
      else if (e.ListChangedType != ListChangedType.ItemChanged)
        RefreshRows();
    }

    internal void RefreshRows()
    {
      if (dataUpdateCount > 0 || dataController.IsUpdateLocked)
        return;
      int oldCount = rows.Count;
      rows.Clear();
      if (list != null)
      {
        for (int i = 0; i < list.Count; i++)
        {
          if (FitsFilters(i))
            rows.Add(i);
        }
        List<GridColumn> sorted = columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.GroupIndex >= 0 ? c.GroupIndex : int.MaxValue).ThenBy(c => c.SortIndex).ToList();
        if (sorted.Count > 0)
        {
          var ordered = rows.Select((row, position) => new { row, position }).ToList();
          ordered.Sort((a, b) =>
          {
            foreach (GridColumn column in sorted)
            {
              int result = CompareRowValues(column, a.row, b.row, GetListSourceValue(a.row, column), GetListSourceValue(b.row, column));
              if (result != 0)
                return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
            }
            return a.position.CompareTo(b.position);
          });
          rows.Clear();
          rows.AddRange(ordered.Select(o => o.row));
        }
      }
      selectedRows.RemoveWhere(r => r >= rows.Count);
      if (!IsValidRowHandle(focusedRowHandle))
        focusedRowHandle = rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
      LayoutChanged();
      if (oldCount != rows.Count)
        RowCountChanged?.Invoke(this, EventArgs.Empty);
    }

    private bool FitsFilters(int listIndex)
    {
      if (activeFilterEnabled && activeFilterCriteria != null && !activeFilterCriteria.Fit(name => GetListSourceValue(listIndex, name)))
        return false;
      if (string.IsNullOrEmpty(findFilterText))
        return true;
      foreach (GridColumn column in visibleColumns)
      {
        Type type = column.ColumnType;
        if (type == typeof(bool) || type == typeof(bool?))
          continue;
        string text = Convert.ToString(GetListSourceValue(listIndex, column), CultureInfo.CurrentCulture);
        if (text != null && text.IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0)
          return true;
      }
      return false;
    }

    private object GetListSourceValue(int listIndex, string fieldName)
    {
      GridColumn column = columns[fieldName];
      if (column != null)
        return GetListSourceValue(listIndex, column);
      PropertyDescriptor property = properties != null ? properties.Find(fieldName, true) : null;
      return property != null ? property.GetValue(list[listIndex]) : null;
    }

    private object GetListSourceValue(int listIndex, GridColumn column)
    {
      object item = list[listIndex];
      PropertyDescriptor property = GetProperty(column);
      if (property != null)
        return property.GetValue(item);
      Dictionary<object, object> values;
      object value;
      return unboundValues.TryGetValue(column, out values) && values.TryGetValue(item, out value) ? value : null;
    }

    private PropertyDescriptor GetProperty(GridColumn column)
    {
      return properties != null && !string.IsNullOrEmpty(column.FieldName) ? properties.Find(column.FieldName, false) : null;
    }

    internal static int CompareValues(object a, object b)
    {
      if (a is DBNull)
        a = null;
      if (b is DBNull)
        b = null;
      if (a == null || b == null)
        return a == null ? (b == null ? 0 : -1) : 1;
      var comparable = a as IComparable;
      if (comparable != null && a.GetType() == b.GetType())
        return comparable.CompareTo(b);
      return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
    }

    private static object ConvertTo(object value, Type type)
    {
      if (value == null || type.IsInstanceOfType(value))
        return value;
      Type target = Nullable.GetUnderlyingType(type) ?? type;
      if (value is string && string.IsNullOrEmpty((string) value) && target != typeof(string))
        return null;
      TypeConverter converter = TypeDescriptor.GetConverter(target);
      return converter.CanConvertFrom(value.GetType()) ? converter.ConvertFrom(null, CultureInfo.CurrentCulture, value) : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
    }

    private void Renumber()
    {
      for (int i = 0; i < visibleColumns.Count; i++)
        visibleColumns[i].SetVisibleIndexCore(i);
    }

    private void OnSelectionChanged(CollectionChangeAction action, int rowHandle)
    {
      if (selectionCount > 0)
        return;
      GridControl?.SyncSelection(this);
      SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
    }

    private sealed class ViewDataController : BaseGridController
    {
      private readonly ColumnView view;

      public ViewDataController(ColumnView view)
      {
        this.view = view;
      }

      public override int ListSourceRowCount
      {
        get { return view.list != null ? view.list.Count : 0; }
      }

      public override int VisibleListSourceRowCount
      {
        get { return view.rows.Count; }
      }

      public override int CurrentControllerRow
      {
        get { return view.FocusedRowHandle; }
      }

      public override int GetListSourceRowIndex(int controllerRow)
      {
        return view.GetDataSourceRowIndex(controllerRow);
      }

      protected override void OnEndUpdate(bool refresh)
      {
        if (refresh)
          view.RefreshRows();
      }
    }
  }
}
