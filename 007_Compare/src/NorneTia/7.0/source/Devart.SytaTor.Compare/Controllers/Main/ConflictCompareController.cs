/*
 * Attaches comparison behaviour to one comparison grid control and its view. The constructor
 * stores the container, results control, grid and view, then Init subscribes to their events. When
 * a non-null data source arrives, the grid's columns are reconfigured: the check column is set up,
 * leading key columns may be pinned, and every column except the check column is made read-only.
 * At runtime, focus changes are raised as LobDataChanged, check toggles as GridCheckChanged, and
 * LOB creation requests go to the overridable CustomCreateLob. Dispose detaches the view and LOB
 * handlers and releases the formatter and check editor.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Compare.UI.DataComparison;
using Devart.SytaTor.Compare.UI.DataComparison.Controllers;
using Devart.SytaTor.DataEditor.XtraGrid.Views.Grid;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.Services.Command;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using IDbTable = Devart.SytaTor.IDbTable;

namespace Devart.SytaTor.Compare
{
	public class ConflictCompareController : IDisposable
	{
		/// <summary>
		/// Columns with this caption are ignored by the double-click handler.
		/// </summary>
		public const string StubConst = "stub";

		private IIocContainer iocContainer;

		private RepositoryItemCheckEdit repositoryCheckEdit;

		private CompareGridValueFormatter gridValueFormatter;

		/// <summary>
		/// The view is used directly for event wiring and best-fit, while column setup goes through
		/// grid.MainView.
		/// </summary>
		protected BaseCompareGridView view;

		protected BaseCompareGridControl grid;

		protected DataComparisonResultsControl comparisonResultsControl;

		public DataComparisonObject ComparisonObject => comparisonResultsControl.SelectedComparisonObject;

		public event EventHandler LobDataChanged;

		public event EventHandler GridCheckChanged;

		public ConflictCompareController(IIocContainer container, DataComparisonResultsControl comparisonResultsControl, BaseCompareGridControl grid, BaseCompareGridView view)
		{
			iocContainer = container;
			this.comparisonResultsControl = comparisonResultsControl;
			this.grid = grid;
			this.view = view;
			Init();
		}

		/// <summary>
		/// Must run before any grid events are handled, because the handlers use
		/// repositoryCheckEdit and gridValueFormatter.
		/// </summary>
		private void Init()
		{
			repositoryCheckEdit = new RepositoryItemCheckEdit();
			grid.DataSourceChanged += grid_DataSourceChanged;
			gridValueFormatter = iocContainer.Resolve<CompareGridValueFormatter>();
			view.FocusedRowChanged += view_FocusedRowChanged;
			view.GotFocus += view_GotFocus;
			view.FocusedColumnChanged += view_FocusedColumnChanged;
			view.CheckChanged += view_CheckChanged;
			view.GroupCheckToggled += view_GroupCheckToggled;
			view.CustomColumnDisplayText += view_CustomColumnDisplayText;
			view.CustomDrawCell += view_CustomDrawCell;
			view.DoubleClick += view_DoubleClick;
			grid.CustomCreateLob += CustomCreateLob;
		}

		/// <summary>
		/// Runs inside BeginUpdate/EndUpdate so that all column changes are applied in one repaint;
		/// the finally block ends the update even if a step throws.
		/// </summary>
		protected virtual void UpdateGridColumnsSettings()
		{
			DataComparisonObject comparisonObject = comparisonResultsControl.SelectedComparisonObject;
			DataEditorGridView gridView = grid.MainView as DataEditorGridView;
			gridView.BeginUpdate();
			try
			{
				GridColumn checkColumn = gridView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"];
				if (checkColumn != null)
				{
					checkColumn = gridView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"];
					checkColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
					checkColumn.ToolTip = CompareSR.ExcludeIncludeAll + GlossaryRes.Records.ToLower();
					checkColumn.OptionsColumn.AllowSize = false;
					checkColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
					checkColumn.Caption = " ";
					checkColumn.Width = 25;
					checkColumn.ColumnEdit = repositoryCheckEdit;
					// The check column is shown only when the selected comparison object allows
					// inclusion in the script.
					checkColumn.Visible = ((ComparisonObject<IDbTable>)comparisonObject).CanIncludeInScript;
					checkColumn.OptionsColumn.ShowInCustomizationForm = false;
					checkColumn.Fixed = FixedStyle.Left;
				}
				// The check column counts as one extra leading column. For example, with 2 key
				// columns and a check column, keyColumnsCount becomes 3, so in a 10-column grid
				// columns 0 to 2 are pinned when KeyColumnsLocked is set.
				int columnsCount = gridView.Columns.Count;
				int keyColumnsCount = comparisonObject.KeyColumns.Count;
				if (checkColumn != null)
				{
					keyColumnsCount++;
				}
				for (int i = 0; i < columnsCount; i++)
				{
					// Pinning applies only if at least one non-key column exists; if every column
					// is a key column, none of them is fixed or hidden from the customization
					// form.
					if (columnsCount > keyColumnsCount && i < keyColumnsCount)
					{
						gridView.Columns[i].Fixed = (comparisonResultsControl.KeyColumnsLocked ? FixedStyle.Left : FixedStyle.None);
						gridView.Columns[i].OptionsColumn.ShowInCustomizationForm = false;
					}
					// Only the check column stays editable, so the user can toggle rows but cannot
					// change compared values.
					if (gridView.Columns[i].FieldName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
					{
						gridView.Columns[i].OptionsColumn.AllowEdit = false;
					}
				}
				if (checkColumn != null)
				{
					gridView.AddCheckColumn(checkColumn);
				}
				// The per-column hook runs after the shared setup, so overrides see the final
				// fixed and edit settings.
				for (int j = 0; j < gridView.Columns.Count; j++)
				{
					UpdateGridColumnSettings(gridView.Columns[j]);
				}
			}
			finally
			{
				gridView.EndUpdate();
			}
		}

		protected virtual void UpdateGridColumnSettings(GridColumn gridColumn)
		{
		}

		private void UpdateBestFitSettings()
		{
			// Best-fit measures 1 row when there are more than 500 columns and 25 rows otherwise.
			view.BestFitMaxRowCount = ((view.Columns.Count > 500) ? 1 : 25);
			view.BestFitColumns();
		}

		private void grid_DataSourceChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged();
		}

		protected virtual void OnDataSourceChanged()
		{
			// Returns when the grid is cleared, so columns are configured only for real data.
			if (grid.DataSource == null)
			{
				return;
			}
			UpdateGridColumnsSettings();
		}

		/// <summary>
		/// Returning a non-empty string makes the cell draw with a critical error icon using that
		/// text.
		/// </summary>
		protected virtual string GetError(object value)
		{
			return string.Empty;
		}

		protected virtual void view_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// A null result keeps the grid's default display text.
			string displayText = gridValueFormatter.FormatCellValue(e.Value);
			if (displayText != null)
			{
				e.DisplayText = displayText;
			}
		}

		/// <summary>
		/// Returning null means the grid receives no LOB data.
		/// </summary>
		protected virtual ILobData CustomCreateLob(bool isBin)
		{
			return null;
		}

		/// <summary>
		/// Adapts the grid's event to the virtual overload and writes its result back into the
		/// event args.
		/// </summary>
		private void CustomCreateLob(object sender, CreateLobEventArgs e)
		{
			e.LobData = CustomCreateLob(e.IsBinary);
		}

		private void SetError(BaseEditViewInfo vi, string error)
		{
			vi.ErrorIconText = error;
			vi.ShowErrorIcon = true;
			vi.FillBackground = true;
			vi.ErrorIcon = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIconInternal(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
		}

		private void view_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Error settings are applied before CalcViewInfo, so the icon and background are
			// included in the recalculated cell layout.
			BaseEditViewInfo vi = ((GridCellInfo)e.Cell).ViewInfo;
			string error = GetError(e.CellValue);
			if (!string.IsNullOrEmpty(error))
			{
				SetError(vi, error);
			}
			vi.CalcViewInfo(e.Graphics);
		}

		private void view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			OnViewFocusChanged();
		}

		private void view_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			OnViewFocusChanged();
		}

		private void view_GotFocus(object sender, EventArgs e)
		{
			OnViewFocusChanged();
		}

		private void view_CheckChanged(object sender, CheckChangedEventArgs e)
		{
			this.GridCheckChanged?.Invoke(sender, e);
		}

		private void view_GroupCheckToggled(object sender, GroupCheckToggledEventArgs e)
		{
			this.GridCheckChanged?.Invoke(sender, e);
		}

		private void view_DoubleClick(object sender, EventArgs e)
		{
			// Hit-testing uses the current mouse position, converted to grid coordinates.
			GridHitInfo info = view.CalcHitInfo(view.GridControl.PointToClient(Control.MousePosition));
			// Only a data cell opens the viewer; the check column and stub columns are excluded.
			if (info.InRowCell && info.Column != null && info.Column.Caption != StubConst && info.Column.FieldName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
			{
				ServiceManager.GetService<IDataViewService>().ShowDataViewer();
				// Focus is returned to the view after the data viewer opens.
				view.Focus();
			}
		}

		/// <summary>
		/// Row, column and view focus all raise the same notification without any details.
		/// </summary>
		private void OnViewFocusChanged()
		{
			this.LobDataChanged?.Invoke(this, null);
		}

		public virtual void Dispose()
		{
			view.CustomDrawCell -= view_CustomDrawCell;
			view.DoubleClick -= view_DoubleClick;
			view.FocusedRowChanged -= view_FocusedRowChanged;
			view.GotFocus -= view_GotFocus;
			view.FocusedColumnChanged -= view_FocusedColumnChanged;
			view.CheckChanged -= view_CheckChanged;
			view.GroupCheckToggled -= view_GroupCheckToggled;
			view.CustomColumnDisplayText -= view_CustomColumnDisplayText;
			grid.CustomCreateLob -= CustomCreateLob;
			gridValueFormatter?.Dispose();
			// The check editor is set to null after disposal, so a second Dispose call skips it.
			if (repositoryCheckEdit != null)
			{
				repositoryCheckEdit.Dispose();
				repositoryCheckEdit = null;
			}
		}

		/// <summary>
		/// Passes the registration to the results control, which owns the command handlers.
		/// </summary>
		protected void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
		{
			comparisonResultsControl.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
		}
	}
}
