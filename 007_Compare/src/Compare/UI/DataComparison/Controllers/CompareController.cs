/*
 * Binds a comparison grid view to a virtual data source of compared records. It lays the columns
 * out as key columns followed by pairs of compared columns, each pair preceded by a narrow
 * inserted marker column. It then custom-draws cells, headers, footers and the empty-grid message
 * to show differing values, one-sided records and the synchronization direction. The constructor
 * subscribes every handler; each non-null DataSourceChanged then runs InitializeColumns, the
 * direction refresh and the footer setup, while HideEmptyColumns and
 * UpdateViewForHideUnmodifiedColumn rearrange the same columns later. Most methods share the fixed
 * (key) column count and the column Tags: an int ordinal on data columns, a two-column array on
 * marker columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor;
using Devart.SytaTor.Compare.UI.DataComparison;
using Devart.SytaTor.Compare.UI.DataComparison.Controllers;
using Devart.SytaTor.DataEditor.XtraGrid.Views.Grid;
using Devart.SytaTor.DbObjects;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Derived controllers can override OnDataSourceChanged, view_CustomColumnDisplayText,
	/// CustomCreateLob and Dispose(bool), and reach the grid, view and container through the
	/// protected fields.
	/// </summary>
	public class CompareController : IDisposable
	{
		/// <summary>
		/// Caption that marks the inserted marker columns; several methods detect those columns
		/// only by comparing the caption with this value.
		/// </summary>
		public const string StubConst = "90bdf650-6bb8-425d-9e61-b5f89825b137";
		protected readonly DataComparisonResultsControl comparisonResultsControl;
		protected readonly CompareGridControl grid;
		protected readonly CompareGridView view;
		protected bool disposed;
		/// <summary>
		/// Header image index placed on every non-system key column by InitializeColumns.
		/// </summary>
		private int pathColumnIndex;
		/// <summary>
		/// Number of marker columns inserted so far. Each insertion shifts later columns by one, so
		/// this count offsets the next insertion position.
		/// </summary>
		private int extraColumnCount;
		/// <summary>
		/// True for source-to-target, false for the reverse, null for no direction; header custom
		/// drawing is skipped while it is null.
		/// </summary>
		private bool? directionSourceToTarget;
		/// <summary>
		/// When true, ChangeDirection ignores every call, so the direction stays at the value set
		/// in Initialize.
		/// </summary>
		private bool suppressDirectionChanging;
		private readonly CompareImageRepository imageRepository = new CompareImageRepository(new Size(24, 16));
		/// <summary>
		/// Column whose header is painted with the hover color because the header of its paired
		/// column is hot.
		/// </summary>
		private GridColumn currentDifferedColumn;
		private bool isUpdateColumnVisible = true;
		private RepositoryItemImageComboBox imageCombo;
		protected RepositoryItemCheckEdit chkUpdateColumn;
		/// <summary>
		/// Stays null until a VirtualDataSource arrives, which is what HasData reports. Most layout
		/// and drawing methods read FixedColumnsCount from it without a null check.
		/// </summary>
		private VirtualDataSource virtualDataSource;
		/// <summary>
		/// Difference colors and font style come from the options service; the header and gray
		/// colors come from the visual style. UpdateColorsValues refreshes all of them.
		/// </summary>
		private Color diffBackgroundBrush;
		private Color diffTextBrush;
		private FontStyle diffFontStyle;
		private Color headerBackgroundColor;
		private Color headerHoverBackgroundColor;
		private Color headerHoverForeColor;
		private Color targetArrowBorderColor;
		private Color cellExcludedForegroundColorDark;
		/// <summary>
		/// Record category this grid shows. It selects the caption, footer, hiding and
		/// empty-message behavior.
		/// </summary>
		private ComparisonState gridComparisonState;
		private IDisposable serviceCreateHandler;
		protected IIocContainer container;
		private IOptionService optionService;
		/// <summary>
		/// Columns hidden by the hide-unmodified mode. They are kept here so ShowColumns can make
		/// them visible again.
		/// </summary>
		private List<GridColumn> tempColumns;
		private CompareGridValueFormatter compareGridValueFormatter;
		private bool drawExcludedCaption;

		/// <summary>
		/// Raised for both single check changes and group check toggles, passing the view as sender
		/// and the original arguments.
		/// </summary>
		public event EventHandler GridCheckChanged;

		/// <summary>
		/// Raised with null arguments whenever the focused row, the focused column or the view
		/// focus changes.
		/// </summary>
		public event EventHandler LobDataChanged;

		/// <summary>
		/// Fields are assigned before Initialize because Initialize uses the view, the grid and the
		/// container.
		/// </summary>
		public CompareController(IIocContainer container, ComparisonState gridComparisonState,
			DataComparisonResultsControl comparisonResultsControl, CompareGridControl grid, CompareGridView view, bool suppressDirection = false)
		{
			this.comparisonResultsControl = comparisonResultsControl;
			this.grid = grid;
			this.view = view;
			this.suppressDirectionChanging = suppressDirection;
			this.container = container;
			this.gridComparisonState = gridComparisonState;

			Initialize();
		}

		public bool DrawExcludedCaption
		{
			get { return drawExcludedCaption; }
			set { drawExcludedCaption = value; }
		}

		public bool HasData
		{
			get { return virtualDataSource != null; }
		}

		/// <summary>
		/// Setting this also applies at once to the check column when it exists. InitializeColumns
		/// additionally requires ComparisonObject.CanIncludeInScript before showing that column.
		/// </summary>
		public bool IsUpdateColumnVisible
		{
			get { return isUpdateColumnVisible; }
			set
			{
				isUpdateColumnVisible = value;
				GridColumn column = view.Columns.ColumnByFieldName("{5A187EF9-D2FB-4B56-863A-C23A24D086AA}");
				if (column != null)
					column.Visible = value;
			}
		}

		/// <summary>
		/// Counts hidden columns among the first FixedColumnsCount columns. Callers add this count
		/// to a VisibleIndex to tell whether the column lies past the keys. Example: with 4 key
		/// columns and 1 of them hidden, keys use visible indexes 0 to 2, so visible index 3 plus 1
		/// reaches 4 and marks the first compared column. Returns 0 when there is no data or fewer
		/// columns than keys.
		/// </summary>
		private int GetInvisibleColumnsCount()
		{
			if (virtualDataSource == null || view.Columns.Count < virtualDataSource.FixedColumnsCount)
				return 0;
			int count = 0;
			for (int i = 0; i < virtualDataSource.FixedColumnsCount; i++)
			{
				if (!view.Columns[i].Visible)
					count++;
			}
			return count;
		}

		/// <summary>
		/// Hooks up services and grid events and adds both repository items to the grid.
		/// InitializeColumns later assigns those items to the check and status columns.
		/// </summary>
		private void Initialize()
		{
			// The returned handle is disposed in Dispose; it subscribes to style changes once the
			// style service exists and unsubscribes again.
			serviceCreateHandler = ServiceManager.DoWhenServiceCreated<IVisualStyleService>(SubscribeVisualStyleService, UnsubscribeVisualStyleService);
			optionService = ServiceManager.TryGetService<IOptionService>();
			optionService.OptionsChanged += OnOptionsChanged;
			UpdateColorsValues();
			compareGridValueFormatter = container.Resolve<CompareGridValueFormatter>();
			// Initial direction; OnDataSourceChanged reapplies this stored value after each column
			// rebuild.
			directionSourceToTarget = true;
			view.Images = ServiceManager.Images.ImageList;
			pathColumnIndex = ServiceManager.Images.GetImageIndex(1014);
			chkUpdateColumn = new RepositoryItemCheckEdit();
			grid.RepositoryItems.Add(chkUpdateColumn);
			imageCombo = GenerateStatusColumnCombobox();
			grid.RepositoryItems.Add(imageCombo);
			grid.DataSourceChanged += GridDataSourceChanged;
			view.CustomDrawCell += gridView_CustomDrawCell;
			view.ShowingEditor += gridView_ShowingEditor;
			view.CheckChanged += gridView_CheckChanged;
			view.GroupCheckToggled += gridView_GroupCheckToggled;
			view.FocusedRowChanged += view_FocusedRowChanged;
			view.GotFocus += view_GotFocus;
			view.FocusedColumnChanged += view_FocusedColumnChanged;
			view.CustomDrawEmptyForeground += gridView_CustomDrawEmptyForeground;
			view.CustomDrawFooterCell += view_CustomDrawFooterCell;
			view.CustomSummaryCalculate += gridView_CustomSummaryCalculate;
			view.CustomDrawColumnHeader += gridView_CustomDrawColumnHeader;
			view.CustomColumnDisplayText += view_CustomColumnDisplayText;
			view.DoubleClick += GridViewDoubleClicked;
			tempColumns = new List<GridColumn>();
		}

		/// <summary>
		/// Does nothing when there is no option service or the view is not attached to a grid
		/// control, leaving the previous colors. It runs at startup, on option changes and on style
		/// changes.
		/// </summary>
		private void UpdateColorsValues()
		{
			if (optionService != null && view.GridControl != null)
			{
				var element = (TextElement)optionService.GetValue("DataComparisonCommon", "CompareDiffValueCell");
				diffBackgroundBrush = element.BackColor;
				diffTextBrush = element.ForeColor;
				diffFontStyle = element.FontStyle;
				headerBackgroundColor = ServiceManager.VisualStyle.GetColor(SkinColors.ColumnHeaderBackground);
				headerHoverBackgroundColor = ServiceManager.VisualStyle.GetColor(SkinColors.ColumnHeaderHotBackground);
				headerHoverForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.ColumnHeaderHotForeground);
				targetArrowBorderColor = ServiceManager.VisualStyle.GetColor(SkinColors.BorderColor);
				cellExcludedForegroundColorDark = ServiceManager.VisualStyle.GetColor(SkinColors.GrayText);
			}
		}

		/// <summary>
		/// Only a data cell (not a system or marker column) reacts. The data viewer opens, then
		/// focus returns to the grid, the clicked cell is focused again and its editor opens.
		/// </summary>
		private void GridViewDoubleClicked(object sender, EventArgs e)
		{
			GridHitInfo hitInfo = view.CalcHitInfo(view.GridControl.PointToClient(System.Windows.Forms.Control.MousePosition));
			if (hitInfo.InRowCell && hitInfo.Column != null && !IsSystemColumn(hitInfo.Column))
			{
				ServiceManager.GetService<IDataViewService>().ShowDataViewer();
				view.Focus();
				view.FocusedRowHandle = hitInfo.RowHandle;
				view.FocusedColumn = hitInfo.Column;
				view.ShowEditor();
				view.Focus();
			}
		}

		private void OnLobDataChanged()
		{
			// The delegate is copied to a local so the null check and the call use the same
			// handler list.
			var handler = LobDataChanged;
			if (handler != null)
				handler(this, null);
		}

		private void view_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			OnLobDataChanged();
		}

		private void view_GotFocus(object sender, EventArgs e)
		{
			OnLobDataChanged();
		}

		private void view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			OnLobDataChanged();
		}

		private void gridView_GroupCheckToggled(object sender, GroupCheckToggledEventArgs e)
		{
			var handler = GridCheckChanged;
			if (handler != null)
				handler(sender, e);
		}

		private void gridView_CheckChanged(object sender, CheckChangedEventArgs e)
		{
			var handler = GridCheckChanged;
			if (handler != null)
				handler(sender, e);
		}

		private void GridDataSourceChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged();
		}

		/// <summary>
		/// A null data source is ignored and the previous layout stays. Columns are rebuilt first,
		/// then headers are invalidated for the stored direction, and the footer is set up last
		/// because it reads the final visible columns.
		/// </summary>
		protected virtual void OnDataSourceChanged()
		{
			if (grid.DataSource == null)
				return;

			virtualDataSource = grid.DataSource as VirtualDataSource;
			InitializeColumns();
			ChangeDirection(directionSourceToTarget);
			UpdateFooter();
		}

		public DataComparisonObject ComparisonObject
		{
			get { return comparisonResultsControl.SelectedComparisonObject; }
		}

        /// <summary>
        /// Stores the direction and repaints the grid so headers redraw their highlight and arrows.
        /// Without a data source the value is only stored.
        /// </summary>
        public void ChangeDirection(bool? sourceToTarget)
		{
			if (suppressDirectionChanging) return;
			directionSourceToTarget = sourceToTarget;
			if (grid.DataSource == null)
				return;
			view.GridControl.Invalidate();
		}

		/// <summary>
		/// Rebuilds the column layout after every data source change, inside BeginUpdate/EndUpdate
		/// so the grid redraws once.
		/// </summary>
		private void InitializeColumns()
		{
			// Insertion offsets start from zero for each rebuild.
			extraColumnCount = 0;
			GridColumn statusColumn;
			// The main view must be a DataEditorGridView, because AddCheckColumn is called on it
			// below.
			var gridView = grid.MainView as DataEditorGridView;
			gridView.BeginUpdate();
			try
			{
				// The status column shows each row's ComparisonState as an image combo item. Its
				// caption is a blank during best fit and set to the status text only afterwards.
				statusColumn = gridView.Columns["{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}"];
				if (statusColumn != null)
				{
					statusColumn.AppearanceHeader.TextOptions.Trimming = Trimming.Word;
					statusColumn.OptionsColumn.AllowSize = false;
					statusColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
					statusColumn.Caption = " ";
					statusColumn.Visible = true;
					statusColumn.ColumnEdit = imageCombo;
				}

				// This hidden column holds the per-row bool array that IsCellWithDifferentValue
				// reads.
				var tempColumn = gridView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086BB}"];
				if (tempColumn != null)
				{
					tempColumn.FieldName = "{5A187EF9-D2FB-4B56-863A-C23A24D086BB}";
					tempColumn.Visible = false;
					tempColumn.OptionsColumn.ShowInCustomizationForm = false;
				}

				int columnCount = gridView.Columns.Count;
				int keyColumnCount = virtualDataSource.FixedColumnsCount;
				int j = 0;

				// Every column is read-only except the check column.
				for (int i = 0; i < columnCount; i++)
				{
					if (gridView.Columns[i].FieldName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
						gridView.Columns[i].OptionsColumn.AllowEdit = false;
				}

				// When there are more columns than keys, the first FixedColumnsCount columns leave
				// the customization form and take visible indexes 0, 1, ... in order. Non-check
				// key columns are pinned left only while KeyColumnsLocked is set.
				if (columnCount > keyColumnCount)
				{
					for (int i = 0; i < keyColumnCount; i++)
					{
						gridView.Columns[i].OptionsColumn.ShowInCustomizationForm = false;
						if (gridView.Columns[i].FieldName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
							gridView.Columns[i].Fixed = comparisonResultsControl.KeyColumnsLocked ? FixedStyle.Left : FixedStyle.None;
					}

					for (int i = 0; i < keyColumnCount; i++)
					{
						gridView.Columns[i].VisibleIndex = i;
					}
				}

				for (int i = 0; i < keyColumnCount; i++)
				{
					if (IsSystemColumn(gridView.Columns[i]))
						continue;
					gridView.Columns[i].ImageIndex = pathColumnIndex;
				}

				// Every column after the keys gets Tag 0, 1, 2, 3, ... Even tags are the first
				// (source) column of a pair and odd tags the second (target), matching the
				// property order UpdateCaptionColumn reads. The footer and difference lookup
				// divide a tag by 2 to get the pair index.
				for (int i = 0; i < columnCount; i++)
				{
					if (i < keyColumnCount)
						continue;
					gridView.Columns[i].Tag = j;
					j++;
				}

				// Inserts a marker before the first column of each pair. Example with 2 keys and
				// visible K0 K1 S0 T0 S1 T1: i=2 gives j=1 and inserts at 2; i=4 gives j=3 and
				// inserts at 4+1=5. The result is K0 K1 M S0 T0 M S1 T1. The loop bound is the
				// visible count taken before any insertion.
				j = 0;
				columnCount = gridView.VisibleColumns.Count;

				for (int i = 0; i < columnCount; i++)
				{
					if (i < keyColumnCount)
						continue;
					if (++j % 2 == 0)
					{
						continue;
					}
					GridColumn missingColumn = new GridColumn();
					missingColumn.Caption = StubConst;
					missingColumn.Visible = true;
					// A 3-pixel column that cannot be focused, edited, moved, resized or filtered,
					// so it only separates pairs.
					missingColumn.MinWidth = 3;
					missingColumn.Width = 3;
					missingColumn.OptionsColumn.AllowFocus = false;
					missingColumn.OptionsColumn.AllowEdit = false;
					missingColumn.OptionsColumn.AllowMove = false;
					missingColumn.OptionsColumn.AllowSize = false;
					missingColumn.OptionsFilter.AllowFilter = false;
					missingColumn.OptionsColumn.ShowInCustomizationForm = false;
					gridView.Columns.Insert(i + extraColumnCount, missingColumn);
					// The marker's Tag holds the two columns of its pair, which follow it directly
					// at this point.
					missingColumn.Tag = new[]
					{
						gridView.Columns[missingColumn.AbsoluteIndex + 1], gridView.Columns[missingColumn.AbsoluteIndex + 2]
					};
					// The marker's visible position equals its absolute position, keeping it
					// immediately before its pair.
					missingColumn.VisibleIndex = missingColumn.AbsoluteIndex;
					extraColumnCount++;
				}

				// The check column is pinned left at a fixed 25-pixel width, with a tooltip for
				// excluding or including all records.
				var columnUpdate = gridView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"];
				if (columnUpdate != null)
				{
					columnUpdate = gridView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"];
					columnUpdate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
					columnUpdate.ToolTip = CompareSR.ExcludeIncludeAll + GlossaryRes.Records.ToLower();
					columnUpdate.OptionsColumn.AllowSize = false;
					columnUpdate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
					columnUpdate.Caption = " ";
					columnUpdate.Width = 25;
					columnUpdate.ColumnEdit = chkUpdateColumn;
					columnUpdate.Visible = ComparisonObject.CanIncludeInScript && IsUpdateColumnVisible;
					columnUpdate.OptionsColumn.ShowInCustomizationForm = false;
					columnUpdate.Fixed = FixedStyle.Left;
				}
				// Applies the control's current empty-column setting to marker pairs, captions and
				// alignment while updates are still suspended.
				HideEmptyColumns(comparisonResultsControl.HideEmptyColumns);

				if (columnUpdate != null)
					gridView.AddCheckColumn(columnUpdate);

				UpdateViewForHideUnmodifiedColumn();
			}
			finally
			{
				gridView.EndUpdate();
			}

			// Best fit runs after EndUpdate so widths are measured on the final layout, with the
			// status caption still blank.
			gridView.BestFitColumns();

			if (statusColumn != null)
				statusColumn.Caption = CompareSR.Status;
		}

		/// <summary>
		/// With hide set, a Source grid hides the second column of every pair and a Target grid
		/// hides the first; other states keep visibility. It then renumbers visible positions:
		/// visible keys first, then each marker followed by its visible pair members. Example with
		/// keys K0 K1 in a Source grid: K0=0, K1=1, M=2, S0=3, M=4, S1=5.
		/// </summary>
		private void UpdateComparedColumns(bool hide)
		{
			int columnCount = view.Columns.Count;
			int mainColumnCount = virtualDataSource.FixedColumnsCount;
			// This local counter shadows the field of the same name and only numbers visible
			// positions.
			int pathColumnIndex = 0;
			for (int i = 0; i < columnCount; i++)
			{
				GridColumn column = view.Columns[i];
				if (column.Caption != StubConst)
					continue;
				GridColumn[] internalColumns = (GridColumn[])column.Tag;
				if (gridComparisonState == ComparisonState.Source)
				{
					internalColumns[1].Visible = !hide;
				}
				else if (gridComparisonState == ComparisonState.Target)
				{
					internalColumns[0].Visible = !hide;
				}
			}
			for (int i = 0; i < mainColumnCount; i++)
			{
				var column = view.Columns[i];
				if (column.Visible)
					column.VisibleIndex = pathColumnIndex++;
			}

			for (int i = 0; i < columnCount; i++)
			{
				GridColumn column = view.Columns[i];
				if (column.Caption != StubConst)
					continue;
				GridColumn[] internalColumns = (GridColumn[]) column.Tag;
				column.VisibleIndex = pathColumnIndex++;
				if (internalColumns[0].Visible)
				{
					internalColumns[0].VisibleIndex = pathColumnIndex++;
				}
				if (internalColumns[1].Visible)
				{
					internalColumns[1].VisibleIndex = pathColumnIndex++;
				}
			}
		}

		/// <summary>
		/// Builds two-line captions: the name, then the data type in smaller gray text. The out
		/// flag tells HideEmptyColumns whether to best-fit afterwards.
		/// </summary>
		private void UpdateCaptionColumn(bool hideColumns, out bool updatedCaption)
		{
			updatedCaption = false;

			var calculateColumnCaption = hideColumns &&
										 (gridComparisonState == ComparisonState.Source ||
										  gridComparisonState == ComparisonState.Target);

			var columnCollection = view.Columns;
			// Key columns use the property at their own index. Pair columns use properties[index]
			// and properties[index + 1]; index starts at FixedColumnsCount and advances by 2 per
			// marker, so property order must follow pair order.
			var properties = virtualDataSource.GetItemProperties(null);
			int kayCount = virtualDataSource.FixedColumnsCount;
			int index = kayCount;
			for (int i = 0; i < columnCollection.Count; i++)
			{
				GridColumn column = view.Columns[i];
				if (i < kayCount)
				{
					if (IsSystemColumn(column))
						continue;
					var prop = (VirtualDataSourcePropertyDescriptor)properties[i];
					column.Caption = string.Format(
						"{0}\r\n<color=#888888><size=-1>{1}</size></color>",
						prop.Name, prop.OriginalColumnDataTypeName);
					continue;
				}
				if (column.Caption != StubConst)
					continue;
				GridColumn[] internalColumns = (GridColumn[])column.Tag;
				var sourceProperty = (VirtualDataSourcePropertyDescriptor)properties[index];
				var targetProperty = (VirtualDataSourcePropertyDescriptor)properties[index + 1];
				// When one half of each pair is hidden, the remaining column shows both sides as
				// "a / b" wherever name or type differ, and that difference sets the flag for a
				// best fit.
				if (calculateColumnCaption)
				{
					string dataTypeTooltip;
					if (sourceProperty.OriginalColumnDataTypeName.Equals(targetProperty.OriginalColumnDataTypeName))
					{
						dataTypeTooltip = sourceProperty.OriginalColumnDataTypeName;
					}
					else
					{
						dataTypeTooltip = string.Format("{0} / {1}",
							sourceProperty.OriginalColumnDataTypeName, targetProperty.OriginalColumnDataTypeName);
						updatedCaption = true;
					}
					string nameTooltip;
					if (sourceProperty.Name.Equals(targetProperty.Name))
					{
						nameTooltip = sourceProperty.Name;
					}
					else
					{
						nameTooltip = string.Format("{0} / {1}", sourceProperty.Name, targetProperty.Name);
						updatedCaption = true;
					}
					string caption = string.Format("{0}\r\n<color=#888888><size=-1>{1}</size></color>",
						nameTooltip, dataTypeTooltip);
					if (gridComparisonState == ComparisonState.Source)
						internalColumns[0].Caption = caption;
					else if (gridComparisonState == ComparisonState.Target)
						internalColumns[1].Caption = caption;
				}
				else
				{
					if (sourceProperty.Name.Equals(internalColumns[0].Caption))
						updatedCaption = true;
					internalColumns[0].Caption = string.Format("{0}\r\n<color=#888888><size=-1>{1}</size></color>",
						sourceProperty.Name, sourceProperty.OriginalColumnDataTypeName);
					if (targetProperty.Name.Equals(internalColumns[1].Caption))
						updatedCaption = true;
					internalColumns[1].Caption = string.Format("{0}\r\n<color=#888888><size=-1>{1}</size></color>",
						targetProperty.Name, targetProperty.OriginalColumnDataTypeName);
				}
				index += 2;
			}
		}

		/// <summary>
		/// Headers never wrap, and both columns after each marker get centered headers. Normally
		/// the first column's cells align right and the second's left, so the two values sit next
		/// to each other. When one half is hidden in a Source or Target grid, the visible column
		/// returns to default alignment.
		/// </summary>
		private void UpdateColumnsAppearance(bool hideColumns)
		{
			bool calculateColumnCaption = hideColumns &&
										(gridComparisonState == ComparisonState.Source ||
										gridComparisonState == ComparisonState.Target);

			for (int i = 0; i < view.Columns.Count; i++)
			{
				view.Columns[i].AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
				if (view.Columns[i].Caption != StubConst)
					continue;
				view.Columns[i + 1].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				view.Columns[i + 2].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				if (calculateColumnCaption)
				{
					if (gridComparisonState == ComparisonState.Source)
						view.Columns[i + 1].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
					else if (gridComparisonState == ComparisonState.Target)
						view.Columns[i + 2].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
				}
				else
				{
					view.Columns[i + 1].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					view.Columns[i + 2].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
				}
			}
		}

		/// <summary>
		/// Cancels the editor on the check column for Identical rows, so those rows cannot be
		/// checked or unchecked.
		/// </summary>
		private void gridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (view.FocusedColumn.FieldName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
			{
				var comparisonState = (ComparisonState)view.GetRowCellValue(view.FocusedRowHandle, "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}");
				e.Cancel = comparisonState == ComparisonState.Identical;
			}
		}

		/// <summary>
		/// Identical rows get only background in the check column, hiding the checkbox. Every cell
		/// past the key columns, markers included, goes on to difference styling.
		/// </summary>
		private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column.FieldName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
			{
				var comparisonState = (ComparisonState)view.GetRowCellValue(e.RowHandle, "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}");
				if (comparisonState == ComparisonState.Identical)
				{
					e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);
					e.Handled = true;
					return;
				}
			}

			if (e.Column.VisibleIndex + GetInvisibleColumnsCount() >= virtualDataSource.FixedColumnsCount)
			{
				uvCustomDrawDifferedCell(sender, e);
			}
		}

		/// <summary>
		/// Styles a compared cell by the row's state. In Source rows the second column is hatched
		/// and a null in the first shows as a highlighted NULL; Target rows are the mirror image.
		/// Non-null one-sided values get difference colors. Identical rows only turn nulls into
		/// gray NULL text. Different rows highlight only cells whose pair is flagged as differing.
		/// Other states keep default drawing.
		/// </summary>
		private void uvCustomDrawDifferedCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// A focused cell keeps its selection colors, because both appearance helpers skip
			// color changes when it is set.
			bool isFocused = (((GridCellInfo)e.Cell).State & GridRowCellState.Focused) != 0;
			var state = (ComparisonState)view.GetRowCellValue(e.RowHandle, "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}");
			switch (state)
			{
				case ComparisonState.Target:
				case ComparisonState.Source:
					if (e.CellValue == DBNull.Value)
					{
						if (state == ComparisonState.Source)
						{
							if (IsDirectPath(e.Column))
							{
								SetNullAppearance(e, true, isFocused);
								SetExcludedAppearance(e, isFocused, true);
							}
							else
							{
								DrawExcludedCell(e, isFocused);
							}
						}
						else
						{
							if (IsDirectPath(e.Column))
							{
								DrawExcludedCell(e, isFocused);
							}
							else
							{
								SetNullAppearance(e, true, isFocused);
								SetExcludedAppearance(e, isFocused, true);
							}
						}
					}
					else
					{
						SetExcludedAppearance(e, isFocused, false);
					}
					break;
				case ComparisonState.Identical:
					if (e.CellValue == DBNull.Value)
					{
						SetNullAppearance(e, false, isFocused);
					}
					break;
				case ComparisonState.Different:
					if (e.CellValue == DBNull.Value)
					{
						var isCurrentDifferedCell = IsCellWithDifferentValue(e.Column, e.RowHandle);
						SetNullAppearance(e, isCurrentDifferedCell, isFocused);
						if (isCurrentDifferedCell)
						{
							SetExcludedAppearance(e, isFocused, true);
						}
					}
					else
					{
						if (IsCellWithDifferentValue(e.Column, e.RowHandle))
						{
							SetExcludedAppearance(e, isFocused, false);
						}
					}
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// The formatter's text replaces the grid's display text for every column; a null result
		/// leaves the default text.
		/// </summary>
		protected virtual void view_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			string text = compareGridValueFormatter.FormatCellValue(e.Value);
			if (text != null)
			{
				e.DisplayText = text;
			}
		}

		/// <summary>
		/// In the focused row, the background is painted one pixel larger and the focused cell also
		/// gets a focus rectangle. Then a light diagonal hatch in window-text color at alpha 30
		/// covers the cell. The hatch background is transparent in the focused row so the row
		/// highlight shows through. Marking the event handled suppresses the value text.
		/// </summary>
		private void DrawExcludedCell(RowCellCustomDrawEventArgs e, bool isFocused)
		{
			if (view.FocusedRowHandle == e.RowHandle)
			{
				var bounds = e.Bounds;
				bounds.Inflate(1, 1);
				e.Appearance.DrawBackground(e.Cache, bounds);
				if (view.FocusedRowHandle == e.RowHandle && view.FocusedColumn == e.Column)
				{
					e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, bounds, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
				}
			}
			Skin skin = CommonSkins.GetSkin((ISkinProvider)view.GridControl.LookAndFeel);
			Color resultColor = skin.Colors[CommonColors.WindowText];
			Color backgroundColor = isFocused || view.FocusedRowHandle == e.RowHandle ? Color.Transparent : skin.Colors[CommonColors.Window];
			using (HatchBrush brush = new HatchBrush(HatchStyle.LightDownwardDiagonal,
				Color.FromArgb(30, resultColor), backgroundColor))
			{
				e.Cache.FillRectangle(brush, e.Bounds);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Applies the configured difference font style. When unfocused it also sets the difference
		/// background, darkened by 32 in the focused row, and the difference text color only for
		/// non-null cells. Callers run it after SetNullAppearance, so its font style wins and NULL
		/// text keeps its own color.
		/// </summary>
		private void SetExcludedAppearance(RowCellCustomDrawEventArgs e, bool isFocued, bool isNull = true)
		{
			e.Appearance.FontStyleDelta = diffFontStyle;
			if (!isFocued)
			{
				e.Appearance.BackColor = view.FocusedRowHandle == e.RowHandle ? diffBackgroundBrush.Dark(32f) : diffBackgroundBrush;
				if (!isNull)
					e.Appearance.ForeColor = diffTextBrush;
			}
		}

		/// <summary>
		/// DBNull cells display the literal "NULL". An important one uses a lightened difference
		/// text color; otherwise it uses the gray skin text color.
		/// </summary>
		private void SetNullAppearance(RowCellCustomDrawEventArgs e, bool isImportant, bool isFocued)
		{
			e.DisplayText = "NULL";
			e.Appearance.FontStyleDelta = FontStyle.Regular;
			if (!isFocued)
				e.Appearance.ForeColor = isImportant ? diffTextBrush.Light(50f) : cellExcludedForegroundColorDark;
		}

		/// <summary>
		/// Draws a centered gray message naming the record category, and only when
		/// DrawExcludedCaption is set and the view has no rows. States other than the four listed
		/// draw nothing.
		/// </summary>
		private void gridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			if (!DrawExcludedCaption)
			{
				return;
			}
			var gridView = (GridView)sender;
			if (gridView.RowCount != 0)
			{
				return;
			}

			string changes = null;

			switch (gridComparisonState)
			{
				case ComparisonState.Target:
					changes = CompareSR.OnlyTarget;
					break;
				case ComparisonState.Source:
					changes = CompareSR.OnlySource;
					break;
				case ComparisonState.Identical:
					changes = CompareSR.IdenticalRecords;
					break;
				case ComparisonState.Different:
					changes = CompareSR.DifferentRecords;
					break;
				default:
					return;
			}

			var sf = new StringFormat
				{
					Alignment = (StringAlignment.Center),
					LineAlignment = (StringAlignment.Center)
				};

			var text = string.Format(CompareSR.DataComparisonExcludedRowsDescription, changes);

			e.Graphics.DrawString(
				text,
				e.Appearance.Font,
				SystemBrushes.ControlDark,
				new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height),
				sf);
		}

		/// <summary>
		/// True only for a data column past the keys whose pair is flagged as differing in this
		/// row. Tag / 2 gives the pair index (tags 4 and 5 both give 2) into the row's bool array.
		/// A DBNull array or an out-of-range index gives false. Markers fail the caption test,
		/// since their Tag is not an int.
		/// </summary>
		protected bool IsCellWithDifferentValue(GridColumn column, int rowHandle)
		{
			if (column.Caption != StubConst && column.VisibleIndex + GetInvisibleColumnsCount() >= virtualDataSource.FixedColumnsCount && column.Tag != null)
			{
				int columnIndex = (int) column.Tag / 2;
				var differences = view.GetRowCellValue(rowHandle, "{5A187EF9-D2FB-4B56-863A-C23A24D086BB}");
				if (differences == DBNull.Value)
				{
					return false;
				}
				var columnDifferences = (bool[])differences;
				if (columnDifferences != null && (columnIndex >= 0 && columnIndex < columnDifferences.Length && columnDifferences[columnIndex]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the column is a data column past the keys and the row's state is Source or
		/// Target.
		/// </summary>
		protected bool IsCellSourceOrTarget(GridColumn column, int rowHandle)
		{
			bool res = false;
			if (column.Caption != StubConst && column.VisibleIndex + GetInvisibleColumnsCount() >= virtualDataSource.FixedColumnsCount && column.Tag != null)
			{
				var state = (ComparisonState)view.GetRowCellValue(rowHandle, "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}");
				res = state == ComparisonState.Source || state == ComparisonState.Target;
			}
			return res;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs once, guarded by disposed. It releases the service handle, the images and the
		/// formatter, drops the options subscription and detaches every grid and view handler added
		/// in Initialize.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				serviceCreateHandler.TryDispose();
				imageRepository.TryDispose();

				if (optionService != null)
				{
					optionService.OptionsChanged -= OnOptionsChanged;
					optionService = null;
				}

				if (grid != null)
					grid.DataSourceChanged -= GridDataSourceChanged;
				if (compareGridValueFormatter != null)
					compareGridValueFormatter.Dispose();

				if (view != null)
				{
					view.ShowingEditor -= gridView_ShowingEditor;
					view.CustomDrawCell -= gridView_CustomDrawCell;
					view.CheckChanged -= gridView_CheckChanged;
					view.GroupCheckToggled -= gridView_GroupCheckToggled;
					view.FocusedRowChanged -= view_FocusedRowChanged;
					view.GotFocus -= view_GotFocus;
					view.FocusedColumnChanged -= view_FocusedColumnChanged;
					view.CustomDrawEmptyForeground -= gridView_CustomDrawEmptyForeground;
					view.CustomDrawFooterCell -= view_CustomDrawFooterCell;
					view.CustomSummaryCalculate -= gridView_CustomSummaryCalculate;
					view.CustomDrawColumnHeader -= gridView_CustomDrawColumnHeader;
					view.CustomColumnDisplayText -= view_CustomColumnDisplayText;
					view.DoubleClick -= GridViewDoubleClicked;
				}

				disposed = true;
			}
		}

		~CompareController()
		{
			Dispose(false);
		}

		/// <summary>
		/// Shows the footer only when the feature is available and the grid shows final or
		/// differing records. Non-system columns get custom summaries tagged by position: the first
		/// key-area column gets -1 (label), the other key columns get nothing, and the rest are
		/// numbered 0, 1, 2, ... Example with K0 K1 S0 T0 S1 T1: K0=-1, S0=0, T0=1, S1=2, T1=3.
		/// </summary>
		private void UpdateFooter()
		{
			if (!ServiceManager.Features.IsAvailable("DataComparerHideUnmodifiedColumns"))
			{
				view.OptionsView.ShowFooter = false;
				return;
			}
			if (gridComparisonState != ComparisonState.FinalResult && gridComparisonState != ComparisonState.Different)
			{
				view.OptionsView.ShowFooter = false;
				return;
			}
			view.OptionsView.ShowFooter = true;
			int additionalColumnHandle = 0;
			int columnHandle = 0;

			view.BeginUpdate();
			try
			{
				foreach (GridColumn column in view.VisibleColumns)
				{
					column.Summary.BeginUpdate();
					if (IsSystemColumn(column))
						continue;

					if (additionalColumnHandle < this.ComparisonObject.KeyColumns.Count)
					{
						if (additionalColumnHandle == 0)
						{
							column.SummaryItem.SummaryType = SummaryItemType.Custom;
							column.SummaryItem.Tag = -1;
						}
						additionalColumnHandle++;
					}
					else
					{
						column.SummaryItem.SummaryType = SummaryItemType.Custom;
						column.SummaryItem.Tag = columnHandle;
						columnHandle++;
					}
					column.Summary.CancelUpdate();
				}
			}
			finally
			{
				if (view.Columns.Count > 0)
					view.Columns[0].Summary.EndUpdate();
				view.EndUpdate();
			}
		}

		/// <summary>
		/// A tag of -1 draws the label text. An even tag draws the field name right-aligned and an
		/// odd tag draws ": count" next to it, so each pair reads as one phrase. The count is
		/// ColumnsChanges[tag / 2] when difference flags exist; in FinalResult both record counts
		/// are added. Example: tag 3, ColumnsChanges[1]=5, 2 source-only and 3 target-only records
		/// gives ": 10".
		/// </summary>
		private void view_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
		{
			if (this.ComparisonObject == null)
				return;

			if (gridComparisonState != ComparisonState.FinalResult &&
				gridComparisonState != ComparisonState.Different)
			{
				e.Handled = true;
				return;
			}

			StringFormat stringAlignment = new StringFormat();
			int handle = Convert.ToInt32(e.Column.SummaryItem.Tag);

			string valueText = string.Empty;

			if (handle == -1)
			{
				valueText = CompareSR.DataSummaryChanges_Text;
			}
			else
			{
				int flagsCount = this.ComparisonObject.ComparisonResult.ColumnsDifferenceFlags.Count;
				int updatesCount = 0;

				if (flagsCount > 0 && handle / 2 < this.ComparisonObject.ComparisonResult.ColumnsChanges.Length)
				{
					updatesCount = this.ComparisonObject.ComparisonResult.ColumnsChanges[handle / 2];
				}

				switch (gridComparisonState)
				{
					case ComparisonState.Target:
						updatesCount = (int)this.ComparisonObject.ComparisonResult.TargetRecordCount;
						break;
					case ComparisonState.Source:
						updatesCount = (int)this.ComparisonObject.ComparisonResult.SourceRecordCount;
						break;
					case ComparisonState.FinalResult:
						updatesCount += (int)this.ComparisonObject.ComparisonResult.SourceRecordCount + (int)this.ComparisonObject.ComparisonResult.TargetRecordCount;
						break;
				}

				string footerValue = e.Column.FieldName;

				if (handle % 2 == 1)
				{
					valueText = string.Format(": {0}", updatesCount);
				}
				else
				{
					GridColumn column = e.Column;
					if (string.Compare(e.Column.Caption, column.Caption, StringComparison.InvariantCultureIgnoreCase) != 0)
					{
						footerValue = string.Format("{0} {1} {2}", e.Column.Caption, CompareSR.With, column.Caption);
					}

					valueText = footerValue + " ";
					stringAlignment.Alignment = StringAlignment.Far;
				}
			}

			stringAlignment.LineAlignment = StringAlignment.Center;
			e.Appearance.FontStyleDelta = FontStyle.Regular;
			if (!string.IsNullOrEmpty(valueText))
			{
				e.Appearance.DrawString(e.Cache, valueText, e.Bounds, stringAlignment);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Marks custom totals ready at once; the footer text is computed in
		/// view_CustomDrawFooterCell instead.
		/// </summary>
		private void gridView_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
		{
			e.TotalValueReady = true;
		}

		/// <summary>
		/// Lets derived controllers register command handlers through the results control.
		/// </summary>
		protected void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
		{
			comparisonResultsControl.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
		}

		/// <summary>
		/// System columns are the check, difference-flag and status columns plus every marker.
		/// </summary>
		private bool IsSystemColumn(GridColumn column)
		{
			return
				column.FieldName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}" ||
				column.FieldName == "{5A187EF9-D2FB-4B56-863A-C23A24D086BB}" ||
				column.FieldName == "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}" ||
				column.Caption == StubConst;
		}

		/// <summary>
		/// Starting from the focused data column, scans rows down or up for the first row where
		/// that column differs or the row is one-sided. It focuses that cell and selects it
		/// together with the next visible column. A system column or visible index 0 ends the
		/// search immediately. If nothing is found, focus only returns to the view.
		/// </summary>
		public void ShowDifferenceInColumn(bool next)
		{
			int rowHandle = view.FocusedRowHandle;
			GridColumn column = view.FocusedColumn;
			int visibleIndex = 0;
			if (column != null && !IsSystemColumn(column))
			{
				visibleIndex = view.FocusedColumn.VisibleIndex;
			}
			if (visibleIndex == 0)
				return;
			int step = next ? 1 : -1;
			rowHandle += step;
			while (next ? rowHandle < view.RowCount : rowHandle >= 0)
			{
				if (IsCellWithDifferentValue(column, rowHandle) || IsCellSourceOrTarget(column, rowHandle))
				{
					view.ClearSelection();
					view.FocusedRowHandle = rowHandle;
					GridColumn srcColumn = view.VisibleColumns[visibleIndex];
					GridColumn destColumn = view.VisibleColumns[visibleIndex + 1];
					view.FocusedColumn = destColumn;
					view.FocusedColumn = srcColumn;
					view.SelectCells(rowHandle, srcColumn, rowHandle, destColumn);
					view.Focus();
					return;
				}
				rowHandle += step;
			}

			view.Focus();
		}

		/// <summary>
		/// Scans cells in reading order (or reverse) from the cell after the focused one, skipping
		/// system columns. Each data column is tested together with its right neighbor, and the
		/// first differing or one-sided cell is selected with that neighbor. Starting past the
		/// second-to-last column wraps to column 0 of the next row; starting before 0 wraps to the
		/// previous row's last column.
		/// </summary>
		public void ShowDifferenceInRow(bool next)
		{
			int rowHandle = view.FocusedRowHandle;
			GridColumn column = view.FocusedColumn;
			int visibleIndex = next ? 0 : view.Columns.Count;
			if (column != null)
			{
				visibleIndex = view.FocusedColumn.VisibleIndex;
			}
			int columnHandle = next ? visibleIndex + 1 : visibleIndex - 1;
			if (columnHandle >= view.VisibleColumns.Count - 1)
			{
				columnHandle = 0;
				rowHandle++;
			}
			else if (columnHandle < 0)
			{
				rowHandle--;
				columnHandle = view.VisibleColumns.Count - 1;
			}

			while (next ? rowHandle < view.RowCount : rowHandle >= 0)
			{
				// Going backward, the loop stops before column 0, so the first visible column is
				// not tested in that direction.
				while (next ? columnHandle < view.VisibleColumns.Count : columnHandle > 0)
				{
					if (IsSystemColumn(view.VisibleColumns[columnHandle]))
					{
						columnHandle += next ? 1 : -1;
						continue;
					}
					GridColumn srcColumn = view.VisibleColumns[columnHandle];
					GridColumn destColumn = view.VisibleColumns[columnHandle + 1];
					if (destColumn != null && !IsSystemColumn(destColumn))
					{
						if (IsCellWithDifferentValue(srcColumn, rowHandle) || IsCellSourceOrTarget(srcColumn, rowHandle))
						{
							view.ClearSelection();
							view.FocusedRowHandle = rowHandle;
							view.FocusedColumn = destColumn;
							view.FocusedColumn = srcColumn;
							view.SelectCells(rowHandle, srcColumn, rowHandle, destColumn);
							view.Focus();
							return;
						}
					}
					columnHandle += next ? 1 : -1;
				}
				columnHandle = next ? 0 : view.VisibleColumns.Count - 1;
				rowHandle += next ? 1 : -1;
			}
			view.Focus();
		}

		/// <summary>
		/// Reacts only to the comparison option group; it reloads colors, refits widths and
		/// repaints.
		/// </summary>
		private void OnOptionsChanged(object sender, OptionsChangedEventArgs args)
		{
			if (args.OptionGroupId == "DataComparisonCommon")
			{
				UpdateColorsValues();
				view.BestFitColumns();
				if (view.GridControl != null)
					view.GridControl.Refresh();
			}
		}

		private void VisualStyleServiceOnStyleChanged(object sender, EventArgs e)
		{
			UpdateColorsValues();
		}

		/// <summary>
		/// Applies to final-result and differing grids only. When hiding is on, it rebuilds the
		/// hidden-column list and hides it; otherwise it shows the previously hidden columns. The
		/// early return still runs EndUpdate through the finally block.
		/// </summary>
		public void UpdateViewForHideUnmodifiedColumn()
		{
			if (gridComparisonState != ComparisonState.FinalResult && gridComparisonState != ComparisonState.Different)
			{
				return;
			}

			view.BeginUpdate();
			try
			{
				if (comparisonResultsControl.HideUnmodifiedColumns)
				{
					InitHideColumnsHandles(tempColumns);
					HideColumns(tempColumns);
					return;
				}

				ShowColumns(tempColumns);
			}
			finally
			{
				view.EndUpdate();
			}
		}

		/// <summary>
		/// Updates pair visibility, captions and alignment in one batch, best-fitting only when
		/// captions report it. The footer is rebuilt after EndUpdate because its tags follow the
		/// new visible columns.
		/// </summary>
		public void HideEmptyColumns(bool hideColumns)
		{
			view.BeginUpdate();
			try
			{
				UpdateComparedColumns(hideColumns);
				bool bestFit;
				UpdateCaptionColumn(hideColumns, out bestFit);
				UpdateColumnsAppearance(hideColumns);
				if (bestFit)
					view.BestFitColumns();
			}
			finally
			{
				view.EndUpdate();
			}
			UpdateFooter();
		}

		/// <summary>
		/// The visibility changes are wrapped in RemoveViewFromControl and RestoreViewInControl,
		/// and the finally block makes the restore happen even on failure.
		/// </summary>
		private void HideColumns(ICollection<GridColumn> tempColumns)
		{
			BaseCompareGridView.RemoveViewFromControl(view);
			try
			{
				foreach (GridColumn column in tempColumns)
				{
					column.Visible = false;
				}
			}
			finally
			{
				BaseCompareGridView.RestoreViewInControl();
			}
		}

		/// <summary>
		/// An empty or null list does nothing. Afterwards UpdateColumnIndex puts visible columns
		/// back in absolute order so markers precede their pairs. The list itself is kept until
		/// InitHideColumnsHandles clears it.
		/// </summary>
		private void ShowColumns(IEnumerable<GridColumn> tempColumnCollection)
		{
			if (tempColumnCollection.IsNullOrEmpty())
			{
				return;
			}

			BaseCompareGridView.RemoveViewFromControl(view);
			try
			{
				foreach (GridColumn column in tempColumnCollection)
				{
					column.Visible = true;
				}
				UpdateColumnIndex();
			}
			finally
			{
				BaseCompareGridView.RestoreViewInControl();
			}
		}

		/// <summary>
		/// Walks the columns after the keys, ignoring markers, with count as the data-column
		/// ordinal; hidden columns are counted too, so count / 2 is the pair index. Each visible
		/// first-of-pair column whose pair has zero changes, or every such column when the array is
		/// empty, is added with its marker and partner. Example: ColumnsChanges {3, 0} keeps pair 0
		/// and adds M, S1, T1.
		/// </summary>
		private void InitHideColumnsHandles(ICollection<GridColumn> tempColumns)
		{
			tempColumns.Clear();

			int count = 0;

			for (int i = virtualDataSource.FixedColumnsCount; i < view.Columns.Count; i++)
			{
				GridColumn columnTemp = view.Columns[i];

				if (columnTemp.Caption != StubConst)
				{
					// In a final-result grid, columns holding any one-sided row are never hidden.
					if (gridComparisonState == ComparisonState.FinalResult && IsSourceOrTargetInColumn(columnTemp))
						continue;

					if (!columnTemp.Visible)
					{
						count++;
						continue;
					}

					if (count % 2 == 0)
					{
						int index = count / 2;
						if (this.ComparisonObject.ComparisonResult.ColumnsChanges != null)
						{
							if (this.ComparisonObject.ComparisonResult.ColumnsChanges.Length == 0 ||
							this.ComparisonObject.ComparisonResult.ColumnsChanges[index] == 0)
							{
								tempColumns.Add(view.VisibleColumns[columnTemp.VisibleIndex - 1]);
								tempColumns.Add(columnTemp);
								tempColumns.Add(view.VisibleColumns[columnTemp.VisibleIndex + 1]);
							}
						}
					}
					count++;
				}
			}
		}

		/// <summary>
		/// Scans every row, so the cost grows with the row count.
		/// </summary>
		public bool IsSourceOrTargetInColumn(GridColumn сolumn)
		{
			for (int i = 0; i < view.RowCount; i++)
			{
				var res = IsCellSourceOrTarget(сolumn, i);
				if (res)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Resets each visible column's position to its absolute index, restoring the key, marker
		/// and pair order after columns are shown again.
		/// </summary>
		private void UpdateColumnIndex()
		{
			if (this.ComparisonObject == null)
			{
				return;
			}
			view.BeginUpdate();
			try
			{
				for (int i = 0; i < view.Columns.Count - 1; i++)
				{
					var col = view.Columns[i];
					if (col.Visible && col.VisibleIndex != col.AbsoluteIndex)
					{
						col.VisibleIndex = col.AbsoluteIndex;
					}
				}
			}
			finally
			{
				view.EndUpdate();
			}
		}

		/// <summary>
		/// Skips custom drawing with no column, no comparison object, nothing to synchronize, an
		/// Identical grid or no direction. For data columns, the source-side header is filled.
		/// While it is hot, the paired header is stored in currentDifferedColumn and repainted in
		/// hover color; that mark is cleared when the header cools. The other side gets an arrow.
		/// </summary>
		private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (e.Column == null || ComparisonObject == null || !ComparisonObject.ComparisonResult.HasRecordsToSynchronize ||
				gridComparisonState == ComparisonState.Identical || !directionSourceToTarget.HasValue)
				return;
			GridColumn column = e.Column;
			if (column.Caption != StubConst && column.VisibleIndex + GetInvisibleColumnsCount() >= virtualDataSource.FixedColumnsCount && column.Tag != null)
			{
				if (IsDirectSourcePath(column))
				{
					DrawSwitchableSourceHighlightedHeader(e, directionSourceToTarget.Value);
					if (e.Info.State == ObjectState.Hot)
					{
						int index;
						if (FindColumnForHover(e.Column, out index))
						{
							currentDifferedColumn = view.Columns[index];
							view.InvalidateColumnHeader(currentDifferedColumn);
						}
					}
					else
					{
						int index;
						if (currentDifferedColumn != null && FindColumnForHover(e.Column, out index) &&
							currentDifferedColumn == view.Columns[index])
						{
							currentDifferedColumn = null;
							view.InvalidateColumnHeader(view.Columns[index]);
						}
					}
				}
				else
				{
					DrawSwitchableTargetHighlitedHeader(e, directionSourceToTarget.Value);
				}
			}
		}

		/// <summary>
		/// Gives the column's position in view.Columns through index; the return value compares
		/// that position with the collection bounds in the way the direction selects.
		/// </summary>
		private bool FindColumnForHover(GridColumn column, out int index)
		{
			index = view.Columns.IndexOf(column);
			if (directionSourceToTarget ?? true)
				return index++ < view.Columns.Count;
			return index-- >= 0;
		}

		/// <summary>
		/// With the direction true or null, even tags (first column of a pair) count as the source
		/// path; with false, odd tags do. Example: tag 4 gives true for source-to-target and false
		/// for the reverse.
		/// </summary>
		private bool IsDirectSourcePath(GridColumn column)
		{
			int tag = (int)column.Tag;

			if (directionSourceToTarget ?? true)
				return tag % 2 == 0;
			return tag % 2 != 0;
		}

		/// <summary>
		/// Direction-independent test for the first column of a pair, used when painting cells.
		/// </summary>
		private bool IsDirectPath(GridColumn column)
		{
			int tag = (int)column.Tag;
			return tag % 2 == 0;
		}

		/// <summary>
		/// Default drawing is kept while one half of each pair is hidden in a Source or Target
		/// grid. Otherwise the bounds are widened by one pixel and the skin header is drawn. A
		/// header-colored fill follows (hover color when hot), shifted one pixel left in reverse
		/// direction. The caption and inner elements are redrawn, then the fore color and bounds
		/// are restored.
		/// </summary>
		private void DrawSwitchableSourceHighlightedHeader(ColumnHeaderCustomDrawEventArgs e, bool sourceToTarget)
		{
			if (comparisonResultsControl.HideEmptyColumns && (gridComparisonState == ComparisonState.Source || gridComparisonState == ComparisonState.Target))
			{
				return;
			}
			Rectangle headerRect = e.Bounds;
			headerRect.Width += 1;
			e.Info.Bounds = headerRect;
			e.Painter.DrawObject(e.Info);
			Rectangle centerRect = sourceToTarget ? new Rectangle(headerRect.X, headerRect.Y, headerRect.Width, headerRect.Height - 1) : new Rectangle(headerRect.X - 1, headerRect.Y, headerRect.Width, headerRect.Height - 1);
			e.Cache.FillRectangle(e.Info.State == ObjectState.Hot
				? headerHoverBackgroundColor
				: headerBackgroundColor, centerRect);
			Color prevForeColor = e.Appearance.ForeColor;
			if (e.Info.State == ObjectState.Hot)
			{
				e.Appearance.ForeColor = headerHoverForeColor;
			}
			StringPainter.Default.DrawString(e.Cache, e.Appearance, e.Info.Caption, e.Info.CaptionRect, TextOptions.DefaultOptionsCenteredWithEllipsis);
			foreach (DrawElementInfo element in e.Info.InnerElements)
			{
				if (element.Visible)
				{
					ObjectPainter.DrawObject(e.Cache, element.ElementPainter, element.ElementInfo);
				}
			}
			e.Appearance.ForeColor = prevForeColor;
			headerRect.Width -= 1;
			e.Info.Bounds = headerRect;
			e.Handled = true;
		}

		/// <summary>
		/// Draws the skin header, then a triangle 5 pixels deep: on the left edge pointing right
		/// for source-to-target, otherwise on the right edge pointing left. The triangle takes the
		/// hover color while this column is the stored paired column, and smoothing is restored
		/// afterwards.
		/// </summary>
		private void DrawSwitchableTargetHighlitedHeader(ColumnHeaderCustomDrawEventArgs e, bool sourceToTarget)
		{
			if (comparisonResultsControl.HideEmptyColumns && (gridComparisonState == ComparisonState.Source || gridComparisonState == ComparisonState.Target))
			{
				return;
			}
			e.Painter.DrawObject(e.Info);
			int lineRightPosition = e.Info.State == ObjectState.Normal ? e.Bounds.Right - 1 : e.Bounds.Right;
			Point pt1 = sourceToTarget
				? new Point(e.Bounds.Location.X - 1, e.Bounds.Location.Y - 3)
				: new Point(lineRightPosition, e.Bounds.Location.Y - 3);
			Point pt2 = sourceToTarget
				? new Point(e.Bounds.Location.X - 1, e.Bounds.Location.Y + e.Bounds.Height)
				: new Point(lineRightPosition, e.Bounds.Bottom + 1);
			Point pt3 = sourceToTarget
				? new Point(e.Bounds.Location.X - 1 + 5, e.Bounds.Height / 2)
				: new Point(lineRightPosition - 5, e.Bounds.Height / 2);
			GraphicsCache graphics = e.Cache;
			var oldSmoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			graphics.FillPolygon(new Point[] { pt1, pt2, pt3 }, e.Column == currentDifferedColumn ? headerHoverBackgroundColor : headerBackgroundColor);
			graphics.DrawLines(new Point[] { pt1, pt3, pt2 }, targetArrowBorderColor, 1);
			graphics.SmoothingMode = oldSmoothingMode;
			e.Handled = true;
		}

		/// <summary>
		/// The base controller returns null.
		/// </summary>
		protected virtual ILobData CustomCreateLob(bool isBin)
		{
			return null;
		}

		/// <summary>
		/// Maps states to display names, falling back to the enum name for unlisted states.
		/// </summary>
		private string GetStateName(ComparisonState state)
		{
			switch (state)
			{
				case ComparisonState.Different:
					return GlossaryRes.Different;
				case ComparisonState.Identical:
					return GlossaryRes.Identical;
				case ComparisonState.Inconsistent:
					return GlossaryRes.Inconsistent;
				case ComparisonState.Source:
					return CompareSR.OnlySource;
				case ComparisonState.Target:
					return CompareSR.OnlyTarget;
				case ComparisonState.ConflictSource:
					return CompareSR.ConflictSourceRecords;
				case ComparisonState.ConflictTarget:
					return CompareSR.ConflictTargetRecords;
				default:
					return state.ToString();
			}
		}

		/// <summary>
		/// Item values are the integer ComparisonState values, so each status cell shows that
		/// state's glyph and name; states without an item get no entry.
		/// </summary>
		private RepositoryItemImageComboBox GenerateStatusColumnCombobox()
		{
			RepositoryItemImageComboBox rep = new RepositoryItemImageComboBox();
			rep.SmallImages = imageRepository.ImageList;
			rep.Items.AddRange(new ImageComboBoxItem[]
			{
				new ImageComboBoxItem(CompareUtils.GetComparisonStateName(ComparisonState.Source),
					(int)ComparisonState.Source, imageRepository.GetImageIndex(1840)),
				new ImageComboBoxItem(CompareUtils.GetComparisonStateName(ComparisonState.Target),
					(int)ComparisonState.Target, imageRepository.GetImageIndex(1841)),
				new ImageComboBoxItem(CompareUtils.GetComparisonStateName(ComparisonState.Identical),
					(int)ComparisonState.Identical, imageRepository.GetImageIndex(1839)),
				new ImageComboBoxItem(CompareUtils.GetComparisonStateName(ComparisonState.Different),
					(int)ComparisonState.Different, imageRepository.GetImageIndex(1838))
			});
			rep.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			return rep;
		}

		/// <summary>
		/// The subscribe and unsubscribe pair passed to DoWhenServiceCreated in Initialize.
		/// </summary>
		private void SubscribeVisualStyleService(IVisualStyleService service)
		{
			service.StyleChanged += VisualStyleServiceOnStyleChanged;
		}

		private void UnsubscribeVisualStyleService(IVisualStyleService service)
		{
			service.StyleChanged -= VisualStyleServiceOnStyleChanged;
		}
	}
}
