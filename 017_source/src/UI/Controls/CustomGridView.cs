/*
 * Extends the grid view with its own best-fit column sizing, one-click use of editor buttons in
 * cells, header-click sorting rules, a cached column customization dialog, and help hooks on the
 * filter dialogs. selectedCellWhenMouseDown links the MouseDown handler to RaiseRowCellClick: an
 * editor button reacts only when the click lands on the cell, row or column that was already
 * current. _doBestFitColumns links BestFitColumns to LayoutChanged: a best fit asked for before
 * layout is ready is stored and run on the next layout change. _bestFitting stops BestFitColumns
 * from running again while it is already running, because it calls LayoutChanged itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.UI.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	public class CustomGridView : DGridView, IEditControl
	{
		/// <summary>
		/// Set to true on entry to Dispose, before the helper and the base view are torn down.
		/// </summary>
		protected bool isDisposing;
		/// <summary>
		/// Holds the cell recorded at mouse down, when at most one cell was selected, or by the
		/// previous qualifying click. RaiseRowCellClick compares the clicked cell with it to decide
		/// whether an editor button should react.
		/// </summary>
		protected GridCell selectedCellWhenMouseDown;

		/// <summary>
		/// Created on first use through FormCustomizeColumns and kept for later calls. It is
		/// disposed whenever AllowReorderingDuringCustomization changes, so the next access builds
		/// a new form.
		/// </summary>
		private FormCustomizeColumns customizeColumnsForm;
		private bool _allowReorderingDuringCustomization = false;
		/// <summary>
		/// Set when BestFitColumns is called before the view info is ready;
		/// CanBestFitAfterLayoutChanged returns it so LayoutChanged retries the best fit.
		/// </summary>
		private bool _doBestFitColumns = false;
		private bool _bestFitting = false;
		private bool _allowEditorNullInput = false;
		private bool _allowHeaders = false;
		private bool _alwaysShowHint = false;
		/// <summary>
		/// Zero means every resizable column is best-fitted; otherwise the loop stops after this
		/// many resizable columns.
		/// </summary>
		private ushort _bestFitMaxColumnsCount = 0;
		private int bestFitMaxRowCount = 10;
		private bool _allowEditByKeyPress = true;
		private string _customizationHelpKeyword = CommonHelpKeywords.VisibleColumns;
		private bool _doubleClickSupressesClick = false;
		private bool _keepSelection;
		private bool _useGdiPlusPainter;
		private ColumnViewHelper columnViewHelper;

		public CustomGridView()
		{
			Helper = CreateColumnViewHelper();
			Init();
			MouseDown += View_MouseDown;
		}

		public bool AllowEditByKeyPress
		{
			get { return _allowEditByKeyPress; }
			set { _allowEditByKeyPress = value; }
		}

		public bool AllowEditorNullInput
		{
			get { return _allowEditorNullInput; }
			set { _allowEditorNullInput = value; }
		}

		protected bool AllowHeaders
		{
			get { return _allowHeaders; }
			set { _allowHeaders = value; }
		}

		public bool AllowReorderingDuringCustomization
		{
			get { return _allowReorderingDuringCustomization; }
			set
			{
				// Only a real change discards the cached customization form, so setting the same
				// value twice keeps it.
				if (_allowReorderingDuringCustomization != value)
				{
					if (customizeColumnsForm != null)
					{
						customizeColumnsForm.Dispose();
						customizeColumnsForm = null;
					}
					_allowReorderingDuringCustomization = value;
				}

			}
		}

		public bool AlwaysShowHint
		{
			get { return _alwaysShowHint; }
			set { _alwaysShowHint = value; }
		}

		public ushort BestFitMaxColumnsCount
		{
			get { return _bestFitMaxColumnsCount; }
			set { _bestFitMaxColumnsCount = value; }
		}

		[DefaultValue(10), Description("Gets or sets the number of data rows whose content is processed to apply best fit to columns. Override. Default Value == 10."), Category("Behavior"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public new int BestFitMaxRowCount
		{
			get { return bestFitMaxRowCount; }
			// Assigning both keeps the base property in step with the local copy that the getter
			// returns.
			set { bestFitMaxRowCount = base.BestFitMaxRowCount = value; }
		}

		public string CustomizationHelpKeyword
		{
			get { return _customizationHelpKeyword; }
			set { _customizationHelpKeyword = value; }
		}

		public bool DoubleClickSupressesClick
		{
			get { return _doubleClickSupressesClick; }
			set { _doubleClickSupressesClick = value; }
		}

		public ColumnViewHelper Helper
		{
			get { return columnViewHelper; }
			private set { columnViewHelper = value; }
		}

		public bool KeepSelection
		{
			get { return _keepSelection; }
			set { _keepSelection = value; }
		}

		public bool UseGdiPlusPainter
		{
			get { return _useGdiPlusPainter; }
			set { _useGdiPlusPainter = value; }
		}

		protected override string ViewName => "CustomGridView";

        private CustomGridViewInfo GetViewInfo() => base.ViewInfo as CustomGridViewInfo;

        protected override bool CanShowHint => base.CanShowHint || AlwaysShowHint;
		/// <summary>
		/// showPoint is ignored; the dialog is modal, and listeners are notified only if the user
		/// applied changes.
		/// </summary>
		public override void ColumnsCustomization(Point showPoint)
		{
			FormCustomizeColumns.ShowDialog();

			if (FormCustomizeColumns.ChangesApplied)
			{
				RaiseShowCustomizationForm(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The help handler is attached once, when the form is first created, so reopening the
		/// dialog never subscribes it twice.
		/// </summary>
		protected virtual FormCustomizeColumns FormCustomizeColumns
		{
			get
			{
				if (customizeColumnsForm == null)
				{
					customizeColumnsForm = CreateFormCustomizeColumns();
					customizeColumnsForm.HelpRequested += FormCustomizeColumns_HelpRequested;
				}
				return customizeColumnsForm;
			}
		}

        /// <summary>
        /// GetViewInfo uses an "as" cast, so this yields null when the view info is not a
        /// CustomGridViewInfo.
        /// </summary>
        BaseEditViewInfo IEditControl.FocusedEditViewInfo => this.GetViewInfo().GetFocusedEditViewInfo();

        protected virtual FormCustomizeColumns CreateFormCustomizeColumns()
		{
			return new FormCustomizeColumns(this, false);
		}

		protected override ViewDrawArgs CreateDrawArgs(DXPaintEventArgs e, GraphicsCache cache)
		{
			ViewDrawArgs args = base.CreateDrawArgs(e, cache);
			// Only this draw pass uses the replacement painter; each call to CreateDrawArgs checks
			// the flag again.
			if (UseGdiPlusPainter)
			{
				args.Cache.Paint = new XPaint();
			}
			return args;
		}

		protected override void RaiseRowCellClick(RowCellClickEventArgs e)
		{
			try
			{
				// When editors open on mouse down, or no editor can be shown, this method adds
				// nothing; the finally block still raises the base event.
				if (OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown || OptionsBehavior.EditorShowMode == EditorShowMode.MouseDownFocused ||
					!CanShowEditor)
				{
					return;
				}

				// A column's own button mode wins unless it is Default, in which case the
				// view-wide mode applies.
				ShowButtonModeEnum showButtonMode = e.Column.ShowButtonMode == ShowButtonModeEnum.Default ? OptionsView.ShowButtonMode : e.Column.ShowButtonMode;

				if (showButtonMode == ShowButtonModeEnum.ShowOnlyInEditor)
				{
					return;
				}

				// Exactly one target cell is required. With no selected rows it is the focused row
				// in the clicked column; with one selected row it is that row's selection, which
				// must be a single cell. Two or more selected rows leave cells null.
				GridCell[] cells = null;
				int[] rows = GetSelectedRows();

				if (rows.Length == 0)
				{
					cells = new GridCell[] { new GridCell(FocusedRowHandle, e.Column) };
				}
				else if (rows.Length == 1)
				{
					cells = GetSelectedCells();
				}

				if (cells == null || cells.Length != 1)
				{
					return;
				}

				try
				{
					// The button reacts only when the click lands on a cell that was already
					// current. ShowForFocusedCell needs the same cell, ShowForFocusedRow the same
					// row, and a column set to ShowAlways the same column. For example, with
					// ShowForFocusedCell, a first click on another cell returns here.
					if (showButtonMode == ShowButtonModeEnum.ShowForFocusedCell && !cells[0].Equals(selectedCellWhenMouseDown)
						|| (showButtonMode == ShowButtonModeEnum.ShowForFocusedRow && cells[0].RowHandle != selectedCellWhenMouseDown.RowHandle
							|| e.Column.ShowButtonMode == ShowButtonModeEnum.ShowAlways && (cells[0].Column != selectedCellWhenMouseDown.Column)))
					{
						return;
					}
				}
				finally
				{
					// The clicked cell is stored even when the check above returns, so a second
					// click on the same cell passes.
					selectedCellWhenMouseDown = cells[0];
				}

				DXMouseEventArgs ea = e;

				// button click
				if (ea.Button != MouseButtons.Left)
				{
					return;
				}

				GridHitInfo hi = CalcHitInfo(ea.Location);

				if (!hi.InRowCell)
				{
					return;
				}

				GridCellInfo ci = (GridCellInfo)GetCellInfo(hi);
			    Point pntInCell = ea.Location;
				// Hit-testing of buttons works in cell-value coordinates. A click at (250, 40)
				// with the value rectangle at (200, 30) becomes (50, 10).
				pntInCell.Offset(-ci.CellValueRect.X, -ci.CellValueRect.Y);

				ButtonEditViewInfo editInfo = GetCellEditInfo(ci) as ButtonEditViewInfo;

				if (editInfo == null)
				{
					return;
				}

				EditorButtonObjectInfoArgs eb = editInfo.ButtonInfoByPoint(pntInCell);
				// Stops when no button is under the point, or when the current editor cannot post
				// its value, so the edit is not switched to another cell.
				if (eb == null || ActiveEditor != null && !PostEditor())
				{
					return;
				}
				// After activation, the editor type decides the action: spin buttons are pressed,
				// a popup's action button opens the popup, and any other button index is clicked.
				ActivateEditor(ci);

				if (ActiveEditor is ISpinTypeEdit)
				{
					if (eb.ParentButtonInfo is SpinButtonObjectInfoArgs)
					{
						((ISpinTypeEdit)ActiveEditor).PressButton(eb);
						ea.Handled = true;
						return;
					}
				}

				PopupBaseEdit popupEdit = ActiveEditor as PopupBaseEdit;

				if (popupEdit != null && eb.Button.Index == popupEdit.Properties.ActionButtonIndex)
				{
					popupEdit.ShowPopup();
					ea.Handled = true;
					return;
				}

				ButtonEdit btnEdit = ActiveEditor as ButtonEdit;

				if (btnEdit != null && eb.Button.Index > -1)
				{
					btnEdit.PerformClick(btnEdit.Properties.Buttons[eb.Button.Index]);
					ea.Handled = true;
				}
			}
			finally
			{
				// The base RowCellClick event is always raised, including after every early return
				// above.
				base.RaiseRowCellClick(e);
			}
		}

		protected override void DoMouseSortColumn(GridColumn column, Keys key)
		{
			if (!CanSortColumn(column))
			{
				return;
			}
			if (!UpdateCurrentRow())
			{
				return;
			}
			ColumnSortOrder order = ColumnSortOrder.None;
			// Both the synchronization and the data update are ended in finally blocks, so an
			// exception while setting SortOrder cannot leave the view locked.
			BeginSynchronization();
			try
			{
				BeginDataUpdate();
				try
				{
					// Without a modifier, a column cycles None → Ascending → Descending → None.
					// Ctrl on an Ascending column leaves the order at None, which removes that
					// column's sort.
					switch (column.SortOrder)
					{
						case ColumnSortOrder.None:
							order = ColumnSortOrder.Ascending;
							break;
						case ColumnSortOrder.Ascending:
							if (key != Keys.Control)
							{
								order = ColumnSortOrder.Descending;
							}
							break;
					}

					// Ctrl or Shift keeps the other sorted columns. A plain click on an ungrouped
					// column clears all sorting first. A grouped column going from Descending
					// wraps back to Ascending instead of None.
					switch (key)
					{
						case Keys.Control:
						case Keys.Shift:
							break;
						default:
							if (column.GroupIndex == -1)
							{
								ClearSorting();
							}
							else if (column.SortOrder == ColumnSortOrder.Descending)
							{
								order = ColumnSortOrder.Ascending;
							}
							break;
					}

					OnBeforeMouseSortColumn();

					column.SortOrder = order;
				}
				finally
				{
					EndDataUpdateCore(true);
				}
			}
			finally
			{
				EndSynchronization();
			}
			// Other views are told about the change only after synchronization has ended.
			if (CanSynchronized)
			{
				OnViewPropertiesChanged(SynchronizationMode.Data);
			}
		}

		public override void BestFitColumns()
		{
			// When layout cannot be calculated yet, the request is stored and LayoutChanged
			// retries it. _bestFitting blocks a second run started by the LayoutChanged call at
			// the end of this method.
			_doBestFitColumns = !ViewInfo.IsReady || !CanCalculateLayout;
			if (_doBestFitColumns || _bestFitting)
			{
				return;
			}

			Cursor cur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				CheckLoaded();
				BeginUpdate();
				_bestFitting = true;
				if (ParentView != null)
				{
					// A detail view with no width yet is first laid out with the size of its
					// master's detail row, so column widths have real bounds to measure against.
					if (GetViewInfo().ViewRects.Bounds.Width == 0)
					{
						GetViewInfo().Calc(null, new Rectangle(new Point(0, 0), ((GridViewInfo)ParentView.GetViewInfo()).CalcDetailRowSize(ParentInfo.MasterRow.ParentControllerRow)));
					}
				}

				int vWidth = 0;
				int num = 0;
				foreach (GridColumn column in Columns)
				{
					if (CanResizeColumn(column))
					{
						// The width starts as the base best fit, never less than the column's
						// minimum width. It is adjusted below only when the view has data rows.
						int width = GetBestFitForColumn(column);
						if (GetRealDataRowCount(0) > 0)
						{
							GridCellInfo cellInfo = new GridCellInfo
							{
								Appearance = PaintAppearance.Row,
								ColumnInfo = new GridColumnInfoArgs(column)
							};
							cellInfo.ColumnInfo.Bounds = new Rectangle(0, 0, 100, 20);
							cellInfo.RowInfo = new GridDataRowInfo(GetViewInfo(), 0, 0);
							GetViewInfo().CreateCellEditViewInfo(cellInfo, true);
							// For right-aligned editors, a sample number text is measured in a
							// dummy cell 100 wide. Subtracting the value rectangle's width adds
							// back the cell padding: a fit of 40 with a value width of 94 gives 40
							// + 100 - 94 = 46, plus the indent.
							if (cellInfo.ViewInfo.PaintAppearance.HAlignment == HorzAlignment.Far)
							{
								cellInfo.Bounds = new Rectangle(cellInfo.ColumnInfo.Bounds.Left, cellInfo.RowInfo.Bounds.Top + cellInfo.RowInfo.RowLineHeight * cellInfo.ColumnInfo.Info.StartRow, cellInfo.ColumnInfo.Bounds.Width, cellInfo.RowInfo.RowLineHeight * cellInfo.ColumnInfo.Info.RowCount);
								GetViewInfo().CalcRowCellDrawInfoCore(cellInfo.RowInfo, cellInfo.ColumnInfo, cellInfo, null, false, null, false, cellInfo.Bounds);
								cellInfo.ViewInfo.SetDisplayText("999,99");
								int indent = GetColumnIndent(column, false);
								GetViewInfo().GInfo.AddGraphics(null);
								try
								{
									width = Math.Max(cellInfo.ViewInfo.CalcBestFit(GetViewInfo().GInfo.Graphics).Width + 100 - cellInfo.CellValueRect.Size.Width + indent, width);
								}
								finally
								{
									GetViewInfo().GInfo.ReleaseGraphics();
								}
							}
							// A positive maximum width caps the result; zero or less means no cap.
							if (GetColumnMaxWidth(column) > 0)
							{
								width = Math.Min(GetColumnMaxWidth(column), width);
							}
						}
						column.Width = width;
						if (BestFitMaxColumnsCount > 0 && ++num >= BestFitMaxColumnsCount)
						{
							break;
						}
					}
				}

				// If the visible columns are wider than the panel, each resizable column wider
				// than a third of the panel is shrunk. The aim is for the total to fit the panel.
				List<GridColumn> scrollableColumns = new List<GridColumn>();
				int vcWidth = GetViewInfo().ViewRects.ColumnPanelWidth;
				int minColumnWidth = vcWidth/3;
				foreach (GridColumn col in VisibleColumns)
				{
					vWidth += col.Width;
				    if (col.Width > minColumnWidth && CanResizeColumn(col))
				    {
				        scrollableColumns.Add(col);
				    }
				}

				if (vWidth > GetViewInfo().ViewRects.ColumnPanelWidth && scrollableColumns.Count > 0)
				{
					int delta = 0;
				    scrollableColumns.ForEach(x => delta += x.Width - minColumnWidth);
				    // delta is the combined excess of those columns over the minimum, so each gets
				    // minColumnWidth + groupWidth. Example: panel 600, widths 300, 400 and 100
				    // give min 200 and delta 300. groupWidth is (600 - 800 + 300) / 2 = 50, so
				    // both wide columns become 250.
				    int groupWidth = (vcWidth - vWidth + delta)/scrollableColumns.Count;
					if (groupWidth < 0)
					{
						groupWidth = 0;   
					}

					{
						for (int i = 0; i < scrollableColumns.Count; ++i)
						{
							GridColumn column = scrollableColumns[i];
							// A column already narrower than the target keeps its width, and its
							// unused share goes to the remaining columns. Example: widths 220 and
							// 500 with target 250; 30 passes to the last column, which becomes
							// 280, and the total is 600.
							if (column.Width < minColumnWidth + groupWidth && i < scrollableColumns.Count - 1)
							{
								groupWidth += (minColumnWidth + groupWidth - column.Width) / (scrollableColumns.Count - i - 1);
							}
							else
							{
								column.Width = minColumnWidth + groupWidth;
							}
						}
					}
				}
				GetViewInfo().RecalcColumnWidthes();
				LayoutChanged();
			}
			finally
			{
				// The update lock, the reentrancy flag and the cursor are restored even if
				// measuring throws.
				EndUpdate();
				_bestFitting = false;
				Cursor.Current = cur;
			}
		}

		public override void LayoutChanged()
		{
			base.LayoutChanged();
			// Runs a best fit that was put off because layout was not ready.
			if (CanBestFitAfterLayoutChanged())
			{
				BestFitColumns();
			}
		}

		public override void ShowEditorByKeyPress(KeyPressEventArgs e)
		{
			// ModifierKeys must not equal Control alone, so Ctrl+key does not start editing, while
			// Ctrl+Shift+key can.
			if (Control.ModifierKeys != Keys.Control && AllowEditByKeyPress)
			{
				base.ShowEditorByKeyPress(e);
			}
		}

		protected virtual bool CanBestFitAfterLayoutChanged()
		{
			return _doBestFitColumns;
		}

		protected virtual int GetBestFitForColumn(GridColumn gridColumn)
		{
			int result = CalcColumnBestWidth(gridColumn);
			return Math.Max(GetColumnMinWidth(gridColumn), result);
		}

		protected override void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
		{
			base.RaiseCustomColumnDisplayText(e);

			// During best fit, only the first line of a multi-line text is measured; "abc\r\ndef"
			// is measured as "abc".
			if (GetViewInfo().InBestFit)
			{
				int crPos = e.DisplayText.IndexOfAny(new char[] { '\r', '\n' });
				if (crPos > -1)
				{
					e.DisplayText = e.DisplayText.Substring(0, crPos);
				}
			}
		}

		protected override void GetHeadersText(StringBuilder sb)
		{
			// Header captions are included in copied text only when AllowHeaders is set.
			if (AllowHeaders)
			{
				base.GetHeadersText(sb);
			}
		}

		protected override void SelectFocusedCellCore(KeyEventArgs e)
		{
			if (IsCellSelect && Control.ModifierKeys == Keys.None && FocusedColumn == null && !IsGroupRow(FocusedRowHandle) && Control.MouseButtons == MouseButtons.Left && IsCellSelected(FocusedRowHandle, FocusedColumn))
			{
				base.SelectFocusedCell();
				return;
			}
			base.SelectFocusedCellCore(e);
		}

		protected override string GetRowCellDisplayTextCore(int rowHandle, GridColumn column, BaseEditViewInfo bev, object value, bool forGroupRow)
		{
			CheckEditViewInfo cev = bev as CheckEditViewInfo;
			if (cev != null)
			{
				// EditValue is assigned first so CheckState reflects this row's value. Checked
				// becomes "True", Unchecked becomes "False", and Indeterminate becomes the
				// editor's NullText.
				bev.EditValue = value;
				switch (cev.CheckState)
				{
					case CheckState.Checked:
						return bool.TrueString;
					case CheckState.Unchecked:
						return bool.FalseString;
					case CheckState.Indeterminate:
						return bev.Item.NullText;
				}
			}
			return base.GetRowCellDisplayTextCore(rowHandle, column, bev, value, forGroupRow);
		}

		protected override void OnActiveEditor_ValueChanging(object sender, ChangingEventArgs e)
		{
			// A null value is cancelled unless AllowEditorNullInput is set; the base handler still
			// runs and sees Cancel.
			if (!AllowEditorNullInput && e.NewValue == null)
			{
				e.Cancel = true;
			}
			base.OnActiveEditor_ValueChanging(sender, e);
		}

		protected virtual ColumnViewHelper CreateColumnViewHelper()
		{
			return new ColumnViewHelper(this);
		}

		protected override BaseView CreateInstance()
		{
			// The new view is attached to this view's grid control before the base code uses it.
			CustomGridView result = new CustomGridView();
			result.SetGridControl(GridControl);
			return result;
		}

		protected override void DoChangeFocusedRowInternal(int newRowHandle, bool updateCurrentRow)
		{
			// KeepSelection works once: it blocks exactly one focused-row change, then clears
			// itself.
			if (KeepSelection)
			{
				KeepSelection = false;
				// do nothing
				return;
			}
			
			base.DoChangeFocusedRowInternal(newRowHandle, updateCurrentRow);
		}
		#region Dispose

		protected override void Dispose(bool disposing)
		{
			isDisposing = true;
			if (disposing)
			{
				// Removes the handler that Init added, then disposes and releases the helper
				// before base disposal.
				SelectionChanged -= CustomGridView_SelectionChanged;

				if (Helper != null)
				{
					Helper.Dispose();
					Helper = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region ContextMenu

		protected override void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
		{
			base.RaisePopupMenuShowing(e);
			if (e.Allow)
			{
				// The grid menu is shown through the helper's bar manager only if base handlers
				// left e.Allow set.
				ColumnViewHelper.DoShowGridMenu(Helper.BarManager, e);
			}
		}
		#endregion

		protected override void RaiseInvalidValueException(InvalidValueExceptionEventArgs e)
		{
			EditorValueException exception = e.Exception as EditorValueException;
			// A generic message replaces the error text when the exception is not an
			// EditorValueException, wraps an inner exception, or has a source exception that is
			// not a WarningException. A null value is shown as "NULL".
			if (exception == null || exception.InnerException != null || exception.SourceException != null && !(exception.SourceException is WarningException))
			{
				e.ErrorText = String.Format(ErrorsRes.EditorInvalidValue, e.Value == null ? "NULL" : e.Value.ToString());
			}
			base.RaiseInvalidValueException(e);
		}

		protected override Form CreateFilterBuilderDialog(FilterColumnCollection filterColumns, FilterColumn defaultFilterColumn)
		{
			Form result = base.CreateFilterBuilderDialog(filterColumns, defaultFilterColumn);
			// A minimum size keeps the resizable filter builder usable, and F1 opens its help
			// topic.
			result.MinimumSize = new Size(300, 150);
			result.HelpRequested += FilterBuilderDialog_HelpRequested;
			return result;
		}

		protected override FilterCustomDialog CreateCustomFilterDialog(GridColumn column)
		{
			FilterCustomDialog result = base.CreateCustomFilterDialog(column);
			result.HelpRequested += CustomFilterDialog_HelpRequested;
			return result;
		}

		protected override void RaiseShownEditor()
		{
			base.RaiseShownEditor();
			if (OptionsBehavior.AutoSelectAllInEditor && ActiveEditor is TextEdit)
			{
				TextEdit textEdit = (TextEdit)ActiveEditor;
				textEdit.SelectionStart = 0;
				// A length of int.MaxValue selects from the start to the end of the text, whatever
				// its length.
				textEdit.SelectionLength = int.MaxValue;
			}

		}

		protected internal int GetRealDataRowCount(int rowHandle)
		{
			// A group row returns its child count, and an ungrouped view returns RowCount.
			// Otherwise the deepest-level group rows are summed, walking group handles -1, -2, and
			// so on until a handle is invalid. Deepest groups of 3 and 4 rows give 7.
			if (IsGroupRow(rowHandle))
			{
				return GetChildRowCount(rowHandle);
			}
			else if (GroupCount == 0)
			{
				return RowCount;
			}
			else
			{
				int result = 0;
				for (int childRowHandle = -1; IsValidRowHandle(childRowHandle); childRowHandle--)
				{
					if (GetRowLevel(childRowHandle) == GroupCount - 1)
					{
						result += GetChildRowCount(childRowHandle);
					}
				}
				return result;
			}
		}

		private void Init()
		{
			// Disables the find panel and the auto-filter-row menu item, and subscribes the
			// selection handler that Dispose removes.
			OptionsFind.AllowFindPanel = false;
			OptionsMenu.ShowAutoFilterRowItem = false;
			SelectionChanged += CustomGridView_SelectionChanged;
		}

		void View_MouseDown(object sender, MouseEventArgs e)
		{
			int[] selectedRows = GetSelectedRows();

			// The focused cell is recorded only when at most one cell is selected, matching the
			// single-cell rule in RaiseRowCellClick.
			if (selectedRows.Length < 1 || selectedRows.Length == 1 && GetSelectedCells(selectedRows[0]).Length <= 1)
			{
				selectedCellWhenMouseDown = new GridCell(FocusedRowHandle, FocusedColumn);
			}
		}

		void CustomGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// While editing, a selection refresh that leaves exactly two selected rows repaints
			// the focused row.
			if (e.Action == System.ComponentModel.CollectionChangeAction.Refresh && State == GridState.Editing)
			{
				if (SelectedRowsCount == 2)
				{
					InvalidateRow(FocusedRowHandle);
				}
			}
		}

		void FormCustomizeColumns_HelpRequested(object sender, HelpEventArgs e)
		{
			// Uses the configurable keyword, so the customization help topic can be changed per
			// view.
			MiscUtils.ShowHelpFromF1Keyword(CustomizationHelpKeyword);
		}

		void FilterBuilderDialog_HelpRequested(object sender, HelpEventArgs e)
		{
			MiscUtils.ShowHelpFromF1Keyword(CommonHelpKeywords.FilterBuilderDialog);
		}

		void CustomFilterDialog_HelpRequested(object sender, HelpEventArgs e)
		{
			MiscUtils.ShowHelpFromF1Keyword(CommonHelpKeywords.CustomFilterDialog);
		}
	}
}
