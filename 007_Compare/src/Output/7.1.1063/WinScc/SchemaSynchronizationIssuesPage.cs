/*
 * Lists every warning raised for the pending schema synchronization as a grid row, grouped by
 * synopsis, and lets the user pick a resolving action for each row. On a reload, LoadStateInternal
 * builds one ResolvingTypeItem per warning, registers an image combo item for each distinct
 * warning text, and binds the list to the grid. Any cell edit sets hasChanges. SaveState then
 * writes each row's chosen action and custom value back into its warning's resolve configuration
 * and asks the wizard to rebuild its sequence. ResolvingTypeItem is the row object, and it
 * supplies the action's tooltip as an information hint on the Value cell.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Wizards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SchemaSynchronizationIssuesPage : WizardPage
	{
		private CustomGridControl gridControl;
		private CheckColumnGridView gridView;

		private RepositoryItemComboBox riActionType;
		private RepositoryItemImageComboBox riWarning;

		private SchemaSynchronizationWizard comparisonWizard;
		/// <summary>
		/// Keyed by warning text, so each distinct text gets a single image item. Nothing clears
		/// it, so entries persist across reloads.
		/// </summary>
		private Dictionary<string, ImageComboBoxItem> comboBoxItems;
		private List<ResolvingTypeItem> resolvingTypeList;
		/// <summary>
		/// Set by any cell change and cleared on every load; SaveState writes nothing back while
		/// this is false.
		/// </summary>
		private bool hasChanges;

		public SchemaSynchronizationIssuesPage(IWizard wizard)
			: base(wizard)
		{
			this.InitializeComponent();

			// Must follow InitializeComponent, because SetupGrid uses the view and the repository
			// editors it creates as column editors.
			this.SetupGrid();

			this.comparisonWizard = (SchemaSynchronizationWizard)wizard;
			this.comboBoxItems = new Dictionary<string, ImageComboBoxItem>();
			this.gridView.BorderStyle = BorderStyles.Office2003;
		}

		public override void SaveState()
		{
			base.SaveState();

			// An untouched page leaves the warnings' configurations as they were and does not make
			// the wizard rebuild its sequence.
			if (!hasChanges)
			{
				return;
			}

			foreach (ResolvingTypeItem item in resolvingTypeList)
			{
				// The cell text is stored only for actions that accept a custom value; for the
				// others it is the placeholder from FormatValue.
				if (item.Action.AllowCustomValue)
				{
					item.Action.CustomValue = item.Value;
				}

				item.WarningObj.ResolveConfiguration.ResolvingType = item.Action;
			}

			// Runs once, after every row's action has been assigned.
			this.comparisonWizard.ChangeSequence();
		}

		protected override void LoadStateInternal(bool reload)
		{
			base.LoadStateInternal(reload);
			// Reset before the reload check, so a revisited page that keeps its rows still starts
			// with no pending changes.
			hasChanges = false;

			if (!reload)
			{
				return;
			}

			ICollection<WarningInfo> warningList = this.comparisonWizard.GetWarningList(true);
			this.resolvingTypeList = new List<ResolvingTypeItem>();

			// EndUpdate sits in finally, so the view is released even if building a row throws.
			this.gridView.BeginUpdate();
			{
				try
				{
					foreach (WarningInfo warning in warningList)
					{
						IWarningResolveConfiguration resolveConfiguration = warning.ResolveConfiguration;
						ResolvingType resolveType = resolveConfiguration.ResolvingType;
						ResolvingType[] availableResolves = resolveConfiguration.GetResolvingTypes();

						// Registers items for every available action's warning, not only the
						// current one, so the Warning cell can still show an image after the user
						// switches action.
						UpdateSmallImagesList(resolveConfiguration);

						// The warning's synopsis becomes the Group value the grid groups by.
						this.resolvingTypeList.Add(new ResolvingTypeItem(warning.ObjectName,
							resolveType,
							FormatValue(resolveType),
							resolveType.Warning,
							availableResolves,
							warning.Synopsis,
							warning));
					}
				}
				finally
				{
					this.gridView.EndUpdate();
				}
			}

			// The image list is assigned before the items are added, so their image indices
			// resolve against it.
			this.riWarning.SmallImages = ServiceManager.Images.ImageList;

			foreach (ImageComboBoxItem item in this.comboBoxItems.Values)
			{
				this.riWarning.Items.Add(item);
			}

			this.gridControl.DataSource = this.resolvingTypeList;
			this.gridControl.Visible = this.resolvingTypeList.Count > 0;
			this.gridView.ExpandAllGroups();
		}

		private void UpdateSmallImagesList(IWarningResolveConfiguration resolveConfiguration)
		{
			foreach (ResolvingType type in resolveConfiguration.GetResolvingTypes())
			{
				if (!this.comboBoxItems.ContainsKey(type.Warning))
				{
					// The default image is replaced by a second one only for the Warning and Error
					// categories.
					int imageIndex = ServiceManager.Images.GetImageIndex(21, SkinColors.Dark);

					if (type.WarningCategory == ErrorCategory.Warning || type.WarningCategory == ErrorCategory.Error)
					{
						imageIndex = ServiceManager.Images.GetImageIndex(20, SkinColors.Dark);
					}

					this.comboBoxItems[type.Warning] = new ImageComboBoxItem((object)type.Warning, imageIndex);
				}
			}
		}

		private void SetupGrid()
		{
			// The table only defines typed columns. The rows come from ResolvingTypeItem, whose
			// property names match these field names.
			DataTable tableSource = new DataTable();
			tableSource.Columns.Add("Column", typeof(string));
			tableSource.Columns.Add("Action", typeof(ResolvingType));
			tableSource.Columns.Add("Value", typeof(string));
			tableSource.Columns.Add("Warning", typeof(string));
			tableSource.Columns.Add("Group", typeof(string));

			this.gridView.PopulateColumns(tableSource);

			var column = this.gridView.Columns["Column"];
			column.Width = 125;
			column.OptionsColumn.AllowEdit = false;
			column.Caption = GlossaryRes.Column;

			column = this.gridView.Columns["Action"];
			column.ColumnEdit = this.riActionType;
			column.Width = 80;
			column.Caption = CompareSR.Action;

			column = this.gridView.Columns["Value"];
			column.Width = 80;
			column.OptionsColumn.AllowEdit = false;
			column.Caption = GlossaryRes.Value;

			column = this.gridView.Columns["Warning"];
			column.OptionsColumn.AllowEdit = false;
			column.ColumnEdit = this.riWarning;
			column.Width = 200;
			column.Caption = GlossaryRes.Warning;

			column = this.gridView.Columns["Group"];
			// Grouping by Group turns each synopsis into a bold group row with no indent.
			column.GroupInterval = ColumnGroupInterval.Value;
			this.gridView.Columns.Add(column);
			column.Group();

			this.gridView.Appearance.GroupRow.Font = VisualStyleConstants.FontUIBold;
			this.gridView.LevelIndent = 0;
			// The grid fills {1} with the group value and {2} with the summary text, here a count
			// of the group's rows.
			this.gridView.GroupFormat = "{1}{2}";
			this.gridView.GroupSummary.Add(SummaryItemType.Count, string.Empty);
			this.gridView.GroupSummary[0].DisplayFormat = " " + CompareSR.IssuesGroupFormat;
		}

		private string FormatValue(ResolvingType resolvingType)
		{
			// For example, an action accepting a custom value shows its CustomValue, while any
			// other action shows the short not-available text.
			if (resolvingType.AllowCustomValue)
			{
				return resolvingType.CustomValue;
			}

			return CompareSR.NotAvailableShort;
		}

		private void InitializeComponent()
		{
			this.gridControl = new CustomGridControl();
			this.gridView = new CheckColumnGridView();
			this.riActionType = new RepositoryItemComboBox();
			this.riWarning = new RepositoryItemImageComboBox();

			((System.ComponentModel.ISupportInitialize)this.gridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.riActionType).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.riWarning).BeginInit();
			this.SuspendLayout();

			this.gridControl.CurrentPageOffset = 0;
			this.gridControl.Dock = DockStyle.Fill;
			this.gridControl.EditImmediatelly = false;
			this.gridControl.Location = new Point(8, 8);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.PopupMenu = null;
			this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.riActionType, this.riWarning});
			this.gridControl.Size = new Size(472, 254);
			this.gridControl.TabIndex = 1;
			this.gridControl.UseDisabledStatePainter = false;
			this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });

			this.gridView.AllowEditorNullInput = false;
			this.gridView.AllowReorderingDuringCustomization = false;
			this.gridView.AlwaysShowHint = true;
			this.gridView.BestFitMaxColumnsCount = 0;
			this.gridView.CustomizationHelpKeyword = "Devart.Shell.VisibleColumns";
			this.gridView.DoubleClickSupressesClick = false;
			this.gridView.GridControl = this.gridControl;
			this.gridView.KeepSelection = false;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsNavigation.UseTabKey = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
			this.gridView.OptionsView.RowAutoHeight = true;
			this.gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.RowHeight = 20;
			this.gridView.SimulateMultiCheck = true;
			this.gridView.UseGdiPlusPainter = false;
			this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
			this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
			this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.OnGridView_CellValueChanged);

			this.riActionType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.riActionType.Name = "riActionType";
			this.riActionType.TextEditStyle = TextEditStyles.HideTextEditor;
			this.riActionType.EditValueChanged += this.RiActionTypeEditValueChanged;
			this.riActionType.Enter += this.RiActionTypeOnEnter;

			this.riWarning.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.riWarning.Name = "riWarning";

			this.Controls.Add(this.gridControl);
			this.Location = new Point(0, 0);
			this.Name = "SchemaSynchronizationIssuesPage";
			this.Padding = new Padding(8);
			((System.ComponentModel.ISupportInitialize)this.gridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
			((System.ComponentModel.ISupportInitialize)this.riActionType).EndInit();
			((System.ComponentModel.ISupportInitialize)this.riWarning).EndInit();
			this.ResumeLayout(false);
		}

		private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Only data cells of the Value column are restyled. Group rows and invalid handles
			// have no row object behind them.
			if (this.gridView.IsGroupRow(e.RowHandle) || !this.gridView.IsValidRowHandle(e.RowHandle))
			{
				return;
			}

			if (e.Column.FieldName != "Value")
			{
				return;
			}

			var resolvingItem = this.gridView.GetRowCellValue(e.RowHandle, "Action") as ResolvingType;

			if (resolvingItem != null && !resolvingItem.AllowCustomValue)
			{
				// This greys out values the user cannot edit, matching the per-row AllowEdit
				// toggle.
				e.Appearance.ForeColor = SystemColors.ButtonShadow;
			}
		}

		private void OnGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.hasChanges = true;
		}

		private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ResolvingType item = (ResolvingType)this.gridView.GetFocusedRowCellValue("Action");
			// AllowEdit is a column setting, so it is switched each time focus moves to match the
			// focused row's action. A null action locks the column.
			this.gridView.Columns["Value"].OptionsColumn.AllowEdit = item != null && item.AllowCustomValue;
		}

		private void RiActionTypeEditValueChanged(object sender, EventArgs e)
		{
			var comboBox = (ComboBoxEdit)sender;

			// An index of -1 means no item is selected, so nothing is synced.
			if (comboBox.SelectedIndex == -1)
			{
				return;
			}

			var resolvingType = (ResolvingType)comboBox.SelectedItem;

			// Closing the editor stores the new action in the row before the dependent Value and
			// Warning cells are updated.
			this.gridView.CloseEditor();
			this.gridView.Columns["Value"].OptionsColumn.AllowEdit = resolvingType.AllowCustomValue;
			this.gridView.SetFocusedRowCellValue("Value", this.FormatValue(resolvingType));
			this.gridView.SetFocusedRowCellValue("Warning", resolvingType.Warning);
		}

		private void RiActionTypeOnEnter(object sender, EventArgs e)
		{
			var comboBox = (ComboBoxEdit)sender;
			// Grouping changes row order, so the view handle is mapped to the list index before
			// the row's own actions fill the combo.
			ResolvingTypeItem resolvingItem = resolvingTypeList[this.gridView.GetDataSourceRowIndex(this.gridView.FocusedRowHandle)];
			comboBox.Properties.Items.Clear();
			comboBox.Properties.Items.AddRange(resolvingItem.Actions);
		}
	}

	public class ResolvingTypeItem : IDXDataErrorInfo
	{
		private string column;
		private ResolvingType[] actions;
		private string value;
		private string warning;
		private ResolvingType resolvingType;
		private WarningInfo warningObj;
		private string group;

		public ResolvingTypeItem(string name, ResolvingType resolvingType, string value, string warning, ResolvingType[] actions, string group, WarningInfo warningObj)
		{
			this.column = name;
			this.actions = actions;
			this.value = value;
			this.warning = warning;
			this.resolvingType = resolvingType;
			this.warningObj = warningObj;
			this.group = group;
		}

		public string Group
		{
			get { return this.group; }
		}

		public ResolvingType Action
		{
			get { return this.resolvingType; }
			set { this.resolvingType = value; }
		}

		public ResolvingType[] Actions
		{
			get { return this.actions; }
		}

		public string Column
		{
			get { return this.column; }
		}

		public WarningInfo WarningObj
		{
			get { return this.warningObj; }
		}

		public string Value
		{
			get { return this.value;  }
			set { this.value = value; }

		}

		public string Warning
		{
			get { return this.warning; }
			set { this.warning = value; }
		}

		/// <summary>
		/// No row-level error is reported.
		/// </summary>
		public void GetError(ErrorInfo info)
		{
		}

		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			if (propertyName == "Value")
			{
				// Only rows whose action takes a custom value get the tooltip, shown as
				// information rather than as an error.
				if (this.resolvingType.AllowCustomValue)
				{
					info.ErrorText = this.resolvingType.ToolTip;
					info.ErrorType = ErrorType.Information;
				}
			}
		}
	}
}
