// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): a control showing its main view's rows and visible columns in a WinForms DataGridView (virtual mode), passing edits, header clicks, focus, selection and clicks back to the view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
  public partial class GridControl : Control, ISupportInitialize
  {
    public const int InvalidRowHandle = int.MinValue;
    public const int NewItemRowHandle = int.MinValue + 1;
    public const int AutoFilterRowHandle = int.MinValue + 2;

    private readonly DataGridView grid;
    private readonly InfoCollection availableViews = new InfoCollection();
    private BaseView mainView;
    private object dataSource;
    private string dataMember = string.Empty;
    private int syncLock;

    public GridControl()
    {
      grid = new DataGridView
      {
        Dock = DockStyle.Fill,
        VirtualMode = true,
        AllowUserToAddRows = false,
        AllowUserToDeleteRows = false,
        AllowUserToResizeRows = false,
        AutoGenerateColumns = false,
        RowHeadersVisible = false,
        SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        MultiSelect = false,
        BackgroundColor = SystemColors.Window,
        BorderStyle = BorderStyle.None
      };
      grid.CellValueNeeded += OnCellValueNeeded;
      grid.CellValuePushed += OnCellValuePushed;
      grid.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
      grid.CurrentCellChanged += OnCurrentCellChanged;
      grid.SelectionChanged += OnSelectionChanged;
      grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
      grid.CellMouseClick += OnCellMouseClick;
      grid.ColumnWidthChanged += OnColumnWidthChanged;
      grid.DataError += OnCellDataError;
      grid.EditingControlShowing += (sender, e) => (mainView as GridView)?.OnEditorShown();
      grid.MouseDown += (sender, e) => mainView?.RaiseMouseDown(e);
      grid.MouseUp += OnGridMouseUp;
      grid.DoubleClick += OnGridDoubleClick;
      grid.Paint += OnGridPaint;
      Controls.Add(grid);
      RegisterAvailableViewsCore(availableViews);
    }

    public InfoCollection AvailableViews
    {
      get { return availableViews; }
    }

    public object DataSource
    {
      get { return dataSource; }
      set
      {
        if (dataSource != value)
        {
          dataSource = value;
          RefreshDataSource();
        }
      }
    }

    public string DataMember
    {
      get { return dataMember; }
      set
      {
        dataMember = value ?? string.Empty;
        RefreshDataSource();
      }
    }

    public BaseView MainView
    {
      get
      {
        if (mainView == null)
          MainView = CreateDefaultView();
        return mainView;
      }
      set
      {
        if (mainView == value)
          return;
        mainView = value;
        mainView?.SetGridControl(this);
        SyncView(mainView);
      }
    }

    internal int TopRowIndex
    {
      get { return Math.Max(0, grid.FirstDisplayedScrollingRowIndex); }
      set
      {
        if (value >= 0 && value < grid.RowCount)
          grid.FirstDisplayedScrollingRowIndex = value;
      }
    }

    internal int ColumnHeadersHeight
    {
      get { return grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0; }
    }

    internal int RowTemplateHeight
    {
      get { return grid.RowTemplate.Height; }
    }

    internal bool IsEditing
    {
      get { return grid.IsCurrentCellInEditMode; }
    }

    public void RefreshDataSource()
    {
      var view = MainView as ColumnView;
      if (view != null)
        view.RefreshListSource();
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
      RefreshDataSource();
    }

    protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
    {
      collection.Add(new GridInfoRegistrator());
    }

    protected virtual BaseView CreateDefaultView()
    {
      BaseInfoRegistrator registrator = availableViews["GridView"];
      return registrator != null ? registrator.CreateView(this) : new GridView();
    }

    internal void SyncView(BaseView view)
    {
      var columnView = view as ColumnView;
      if (view != mainView || columnView == null)
        return;
      syncLock++;
      try
      {
        var gridView = columnView as GridView;
        List<GridColumn> columns = columnView.VisibleColumns.ToList();
        bool same = grid.Columns.Count == columns.Count && columns.Select((c, i) => grid.Columns[i].Tag == c).All(b => b);
        if (!same)
        {
          grid.RowCount = 0;
          grid.Columns.Clear();
          foreach (GridColumn column in columns)
          {
            Type type = column.ColumnType;
            DataGridViewColumn gridColumn = type == typeof(bool) || type == typeof(bool?) ? (DataGridViewColumn) new DataGridViewCheckBoxColumn { ThreeState = type == typeof(bool?) } : new DataGridViewTextBoxColumn();
            gridColumn.Tag = column;
            gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            grid.Columns.Add(gridColumn);
          }
        }
        foreach (DataGridViewColumn gridColumn in grid.Columns)
        {
          var column = (GridColumn) gridColumn.Tag;
          gridColumn.HeaderText = column.Caption;
          gridColumn.Width = column.Width;
          gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
          gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
        }
        if (gridView != null)
        {
          grid.ReadOnly = !gridView.OptionsBehavior.Editable || gridView.OptionsBehavior.ReadOnly;
          grid.MultiSelect = gridView.OptionsSelection.MultiSelect;
          grid.ColumnHeadersVisible = gridView.OptionsView.ShowColumnHeaders;
          if (gridView.RowHeight > 0)
            grid.RowTemplate.Height = gridView.RowHeight;
        }
        if (grid.Columns.Count > 0)
          grid.RowCount = columnView.RowCount;
        SyncFocus(columnView);
        SyncSelection(columnView);
        grid.Invalidate();
      }
      finally
      {
        syncLock--;
      }
    }

    internal void SyncFocus(ColumnView view)
    {
      if (view != mainView || grid.Columns.Count == 0)
        return;
      syncLock++;
      try
      {
        int rowHandle = view.FocusedRowHandle;
        if (rowHandle >= 0 && rowHandle < grid.RowCount)
        {
          int columnIndex = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0;
          if (view.FocusedColumn != null)
          {
            DataGridViewColumn focused = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == view.FocusedColumn);
            if (focused != null)
              columnIndex = focused.Index;
          }
          if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != rowHandle)
            grid.CurrentCell = grid.Rows[rowHandle].Cells[columnIndex];
        }
      }
      catch (InvalidOperationException)
      {
      }
      finally
      {
        syncLock--;
      }
    }

    internal void SyncSelection(ColumnView view)
    {
      if (view != mainView)
        return;
      syncLock++;
      try
      {
        HashSet<int> selected = new HashSet<int>(view.GetSelectedRows());
        for (int i = 0; i < grid.RowCount; i++)
        {
          bool value = selected.Contains(i);
          if (grid.Rows[i].Selected != value)
            grid.Rows[i].Selected = value;
        }
      }
      finally
      {
        syncLock--;
      }
    }

    internal void InvalidateRow(int rowHandle)
    {
      if (rowHandle >= 0 && rowHandle < grid.RowCount)
        grid.InvalidateRow(rowHandle);
    }

    internal GridHitInfo CalcHitInfo(BaseView view, Point point)
    {
      var info = new GridHitInfo { HitPoint = point };
      Point local = grid.PointToClient(PointToScreen(point));
      DataGridView.HitTestInfo hit = grid.HitTest(local.X, local.Y);
      if (hit.ColumnIndex >= 0)
        info.Column = (GridColumn) grid.Columns[hit.ColumnIndex].Tag;
      if (hit.Type == DataGridViewHitTestType.ColumnHeader)
        info.InColumnPanel = true;
      else if (hit.RowIndex >= 0)
        info.RowHandle = hit.RowIndex;
      return info;
    }

    internal Rectangle GetCellBounds(BaseView view, int rowHandle, GridColumn column)
    {
      DataGridViewColumn gridColumn = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
      if (gridColumn == null || rowHandle < 0 || rowHandle >= grid.RowCount)
        return Rectangle.Empty;
      return grid.GetCellDisplayRectangle(gridColumn.Index, rowHandle, false);
    }

    private GridColumn ColumnAt(int columnIndex)
    {
      return columnIndex >= 0 && columnIndex < grid.Columns.Count ? (GridColumn) grid.Columns[columnIndex].Tag : null;
    }

    private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      var view = mainView as ColumnView;
      GridColumn column = ColumnAt(e.ColumnIndex);
      if (view == null || column == null || !view.IsValidRowHandle(e.RowIndex))
        return;
      if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
        e.Value = view.GetRowCellValue(e.RowIndex, column);
      else
        e.Value = view.GetRowCellDisplayText(e.RowIndex, column);
    }

    private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {
      var view = mainView as ColumnView;
      GridColumn column = ColumnAt(e.ColumnIndex);
      if (view == null || column == null)
        return;
      try
      {
        view.SetRowCellValue(e.RowIndex, column, e.Value);
      }
      catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
      {
        var args = new XtraEditors.Controls.InvalidValueExceptionEventArgs(ex.Message, ex, e.Value);
        view.RaiseInvalidValueExceptionInternal(args);
        MessageBox.Show(this, args.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell)
        grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
    }

    private void OnCellDataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      e.ThrowException = false;
    }

    private void OnCurrentCellChanged(object sender, EventArgs e)
    {
      var view = mainView as ColumnView;
      if (syncLock > 0 || view == null || grid.CurrentCell == null)
        return;
      view.SetFocusedRowFromGrid(grid.CurrentCell.RowIndex, ColumnAt(grid.CurrentCell.ColumnIndex));
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
      var view = mainView as ColumnView;
      if (syncLock > 0 || view == null)
        return;
      view.SetSelectionFromGrid(grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
    }

    private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      var view = mainView as GridView;
      GridColumn column = ColumnAt(e.ColumnIndex);
      if (view != null && column != null && e.Button == MouseButtons.Left)
        view.OnHeaderClick(column, ModifierKeys);
    }

    private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      var view = mainView as GridView;
      GridColumn column = ColumnAt(e.ColumnIndex);
      if (view == null || column == null || e.RowIndex < 0)
        return;
      Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
      var args = new MouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, e.Delta);
      view.OnCellClick(new RowCellClickEventArgs(args, e.RowIndex, column));
    }

    private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      var view = mainView as GridView;
      var column = e.Column.Tag as GridColumn;
      if (syncLock > 0 || view == null || column == null)
        return;
      syncLock++;
      try
      {
        column.Width = e.Column.Width;
        view.OnColumnWidthChangedByUser(column);
      }
      finally
      {
        syncLock--;
      }
    }

    private void OnGridMouseUp(object sender, MouseEventArgs e)
    {
      var view = mainView as GridView;
      if (view == null || e.Button != MouseButtons.Right)
        return;
      Point point = PointToClient(grid.PointToScreen(e.Location));
      view.ShowContextMenu(this, point, view.CalcHitInfo(point));
    }

    private void OnGridDoubleClick(object sender, EventArgs e)
    {
      Point point = PointToClient(MousePosition);
      mainView?.RaiseDoubleClick(new DXMouseEventArgs(MouseButtons.Left, 2, point.X, point.Y, 0));
    }

    private void OnGridPaint(object sender, PaintEventArgs e)
    {
      if (mainView == null)
        return;
      using (var cache = new GraphicsCache(e.Graphics))
      {
        mainView.Painter.Draw(mainView.CreateDrawArgsInternal(new DXPaintEventArgs(e.Graphics, e.ClipRectangle), cache));
        (mainView as GridView)?.DrawView(cache);
      }
    }
  }
}
