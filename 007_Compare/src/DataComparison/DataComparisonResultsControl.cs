/*
 * Shows the result of one data comparison as six tab pages: all, different, source-only,
 * target-only, equal and conflict records. Each page holds a grid driven by a controller, and the
 * controllers are resolved from the IoC container in Initialize, so Initialize must run before
 * anything that touches them. SetComparisonObject clears every grid that has data, refreshes tab
 * captions and record counts, then builds a data source only for the selected page. When
 * SelfUpdatable is set, switching pages reloads through the same method. Search, moniker, LOB and
 * column-option members forward to whichever grid the selected page maps to, and controller events
 * are re-raised as this control's own events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.UI.XtraBars;
using Devart.SytaTor.Comparison;
using Devart.SytaTor.Comparison.Data;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DataEditor.XtraGrid;
using System.ComponentModel;
using Devart.Shell.UI.Accessibility;

namespace Devart.SytaTor.Compare.UI.DataComparison
{
	/// <summary>
	/// The search, command and LOB-provider interfaces are served by delegating to the active grid.
	/// MarkAll and both replace operations throw NotSupportedException, which matches
	/// SupportedOperations offering only Find and FindAll.
	/// </summary>
	public class DataComparisonResultsControl : XtraUserControl, IDataComparisonResultsControl, ICommandTarget, IShortcutContextProvider, IDiffLobDataProvider, ILobDataProvider, ITextSearchProvider, ISearchable
	{
		/// <summary>
		/// Field name of the include-in-script check column. SetLockState skips this column when
		/// pinning key columns, and OnCanIncludeInScriptChanged looks it up by this name to toggle
		/// its visibility.
		/// </summary>
		private const string UseInScriptColumnName = "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}";
		/// <summary>
		/// Caption that marks a body column whose Tag holds an array of at least two sub-columns,
		/// as SetBodyColumnVisibility expects.
		/// </summary>
		private const string BodyColumnCaption = "90bdf650-6bb8-425d-9e61-b5f89825b137";

		private DataComparisonObject selectedComparisonObject;
		private bool hideUnmodifiedColumns;
		private bool hideEmptyColumns;
		private bool allowSearch;
		/// <summary>
		/// When true, every page switch reloads the current comparison object into the newly
		/// selected grid (see OnSelectedPageChanged).
		/// </summary>
		private bool selfUpdatable;
		/// <summary>
		/// NextTarget advances searchIndex and wraps it around the pages; the cycle ends when it
		/// comes back to searchStartIndex.
		/// </summary>
		private int searchStartIndex;
		private int searchIndex;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SplitContainerControl spliterConflict;
		private CompareTabControl tabControl;
		private XtraTabPage differentTabPage;
		private XtraTabPage allTabPage;
		private XtraTabPage targetTabPage;
		private XtraTabPage sourceTabPage;
		private XtraTabPage equalTabPage;
		private XtraTabPage conflictTabPage;
		private LabelControl lbSourceConflict;
		private LabelControl lbTargetConflict;
		private PanelControl pnConflictTop;
		private PanelControl pnConflict;
		private BaseCompareGridControl conflictSourceGrid;
		private BaseCompareGridView conflictSourceView;
		private ConflictCompareController conflictSourceController;
		private BaseCompareGridControl conflictTargetGrid;
		private BaseCompareGridView conflictTargetView;
		private ConflictCompareController conflictTargetController;
		private CompareGridControl allGrid;
		private CompareGridView allView;
		private CompareController allController;
		private CompareGridControl sourceGrid;
		private CompareGridView sourceView;
		private CompareController sourceController;
		private CompareGridControl targetGrid;
		private CompareGridView targetView;
		private CompareController targetController;
		private CompareGridControl equalGrid;
		private CompareGridView equalView;
		private CompareController equalController;
		private CompareGridControl differentGrid;
		private CompareGridView differentView;
		private CompareController differentController;
		private BarManager barManager;
		private DBarAndDockingController barAndDockingController;
		private BorderControl borderConflictLeft;
		private BorderControl borderConflictRight;
		private CompareImageRepository imageRepository;

		/// <summary>
		/// Holds all seven grids in a fixed order, so shared settings and clearing can loop over
		/// them. The constructor fills it before ApplyGridControlSettings runs.
		/// </summary>
		private readonly List<DataEditorGridControl> gridControls = new List<DataEditorGridControl>();
		private readonly List<GridColumn> hiddenBodyColumns = new List<GridColumn>();
		/// <summary>
		/// Every read of this field uses "?? true", so null behaves like true. Only false swaps the
		/// source and target captions and the conflict label icons.
		/// </summary>
		private bool? sourceToTarget = true;
		private bool lockKeyColumns = true;
		/// <summary>
		/// Tab caption texts default to resource strings. SetTabPageCaptions replaces only the ones
		/// given non-empty values.
		/// </summary>
		private string TextOnlyAll = CompareSR.AllRecords;
		private string TextOnlyDifferent = CompareSR.DifferentRecords;
		private string TextOnlySource = CompareSR.OnlySource;
		private string TextOnlyTarget = CompareSR.OnlyTarget;
		private string TextOnlyEqual = CompareSR.IdenticalRecords;
		private string TextOnlyConflict = CompareSR.ConflictRecords;
		/// <summary>
		/// Stores the command handlers added through RegisterCommandHandlers and answers
		/// UpdateCommand and InvokeCommand from them.
		/// </summary>
		private CommandTargetHelper commandTargetHelper = new CommandTargetHelper();

		public DataComparisonResultsControl()
		{
			InitializeComponent();
			InitializeLocalization();
			this.allView.Images = ServiceManager.Images.ImageList;
			this.differentView.Images = ServiceManager.Images.ImageList;

			// AllowSearch is set here, after InitializeComponent, because its setter writes to the
			// grid views that InitializeComponent creates.
			AllowSearch = true;

			// The order of this list is also the order in which ClearResultGrids detaches and
			// disposes data sources.
			this.gridControls.Add(this.sourceGrid);
			this.gridControls.Add(this.targetGrid);
			this.gridControls.Add(this.equalGrid);
			this.gridControls.Add(this.differentGrid);
			this.gridControls.Add(this.allGrid);
			this.gridControls.Add(this.conflictSourceGrid);
			this.gridControls.Add(this.conflictTargetGrid);

			// Both calls depend on the grid list being filled and the views existing, so they must
			// stay after the adds above.
			ApplyGridControlSettings();
			InitGridViews();

			this.lbSourceConflict.Appearance.ImageList = ServiceManager.Images.ImageList;
			this.lbSourceConflict.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbSourceConflict.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			// These are the initial label icons. CorrectVisibleParts replaces them with
			// object-type icons once a comparison object is set.
			this.lbSourceConflict.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(1800);

			this.lbTargetConflict.Appearance.ImageList = ServiceManager.Images.ImageList;
			this.lbTargetConflict.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbTargetConflict.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.lbTargetConflict.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(1822);

			this.tabControl.AttachCustomAccessibility(null);
			InitTabPageImages();

			// Dispose removes this handler, so the service does not keep the control alive.
			ServiceManager.GetService<IVisualStyleService>().StyleChanged += VisualStyleChanged;
		}

		/// <summary>
		/// UpdateLobData raises this only when the DiffLobData or CurrentLobData reference actually
		/// changes. With no subscriber, UpdateLobData returns early and the two properties are not
		/// refreshed.
		/// </summary>
		public event EventHandler<LobDataChangedEventArgs> LobDataChanged;

		/// <summary>
		/// DismissLobData raises this, and Dispose calls DismissLobData as well.
		/// </summary>
		public event EventHandler<EventArgs> Dismiss;

		/// <summary>
		/// Raised after every page change. When the control is self-updatable, the new page is
		/// already reloaded at that point.
		/// </summary>
		public event EventHandler<DataComparisonResultTab> SelectedTabChanged;

		/// <summary>
		/// Carries the currently selected tab, not the tab of the controller that fired, because
		/// ControllerCheckedColumnChanged ignores its sender.
		/// </summary>
		public event EventHandler<DataComparisonResultTab> ResultGridCheckChanged;

		/// <summary>
		/// Raised only at the end of a SetComparisonObject call that has a non-null object and did
		/// not hit an IOException.
		/// </summary>
		public event EventHandler ComparisonObjectChanged;

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool SelfUpdatable
		{
			get
			{
				return selfUpdatable;
			}
			set { selfUpdatable = value; }
		}

		/// <summary>
		/// The getter reads only allController. The setter updates the five main controllers, and
		/// the two conflict controllers keep their own setting.
		/// </summary>
		public bool GridsHaveCheckColumn
		{
			get
			{
				return allController.IsUpdateColumnVisible;
			}
			set
			{
				allController.IsUpdateColumnVisible = value;
				differentController.IsUpdateColumnVisible = value;
				sourceController.IsUpdateColumnVisible = value;
				targetController.IsUpdateColumnVisible = value;
				equalController.IsUpdateColumnVisible = value;
			}
		}

		/// <summary>
		/// The setter covers the five main views; the two conflict views are not included.
		/// </summary>
		public bool AllowSearch
		{
			get
			{
				return allowSearch;
			}
			set
			{
				allView.AllowSearch = value;
				differentView.AllowSearch = value;
				equalView.AllowSearch = value;
				sourceView.AllowSearch = value;
				targetView.AllowSearch = value;

				allowSearch = value;
			}
		}

		/// <summary>
		/// True on every tab except Conflict. This matches ChangeVisibleColumns, which does nothing
		/// on Conflict.
		/// </summary>
		public bool AllowChangeVisibleColumns
		{
			get
			{
				return AllowChangeKeyColumnsLocked;
			}
		}

		public bool AllowChangeKeyColumnsLocked
		{
			get
			{
				return CurrentResultGrid != DataComparisonResultTab.Conflict;
			}
		}

		/// <summary>
		/// HideEmptyColumns ignores assignments unless this is true, so the flag can only change
		/// while the Source or Target tab is selected.
		/// </summary>
		public bool AllowHideEmptyColumns
		{
			get
			{
				return
					CurrentResultGrid == DataComparisonResultTab.Source ||
					CurrentResultGrid == DataComparisonResultTab.Target ;
			}
		}

		public bool AllowChangeHideUnmodifiedColumns
		{
			get
			{
				return AllowShowDifferenceNavigator;
			}
		}

		/// <summary>
		/// Requires the All or Different tab and at least one row in its view.
		/// HideUnmodifiedColumns and NavigateDifference act only on those same two tabs.
		/// </summary>
		public bool AllowShowDifferenceNavigator
		{
			get
			{
				return
					(CurrentResultGrid == DataComparisonResultTab.Different || CurrentResultGrid == DataComparisonResultTab.All) &&
					CurrentControlAsComprareControl.MainView.RowCount > 0;
			}
		}

		public DataComparisonObject SelectedComparisonObject
		{
			get
			{
				return selectedComparisonObject;
			}
			// The CanIncludeInScriptChanged subscription moves from the old object to the new one,
			// so only the current object drives the check column's visibility. Assigning the same
			// object again detaches and reattaches, which leaves a single handler.
			private set
			{
				if (selectedComparisonObject != null)
				{
					selectedComparisonObject.CanIncludeInScriptChanged -= OnCanIncludeInScriptChanged;
				}

				selectedComparisonObject = value;

				if (selectedComparisonObject != null)
				{
					selectedComparisonObject.CanIncludeInScriptChanged += OnCanIncludeInScriptChanged;
				}
			}
		}

		public bool KeyColumnsLocked
		{
			get
			{
				return lockKeyColumns;
			}
			// The flag is stored for every tab but applied only to the view of the current tab, or
			// to both conflict panes on Conflict. Other tabs keep their previous pinning until
			// this is set again while they are selected.
			set
			{
				lockKeyColumns = value;

				if (CurrentResultGrid == DataComparisonResultTab.Conflict)
				{
					SetLockState(conflictSourceView, lockKeyColumns);
					SetLockState(conflictTargetView, lockKeyColumns);
				}
				else
				{
					SetLockState((ColumnView)CurrentControlAsComprareControl.MainView, lockKeyColumns);
				}
			}
		}

		public bool HideEmptyColumns
		{
			get
			{
				return hideEmptyColumns;
			}
			set
			{
				if (AllowHideEmptyColumns)
				{
					hideEmptyColumns = value;
					OnHideEmptyColumnsChanged(hideEmptyColumns);
				}
			}
		}

		public bool HideUnmodifiedColumns
		{
			get
			{
				return hideUnmodifiedColumns;
			}
			// Only the Different and All tabs accept the value; on other tabs it is discarded
			// without changing the field. The field is shared by both tabs, and the controller
			// refreshes its view only when it already has data.
			set
			{
				CompareController controller;

				if (CurrentResultGrid == DataComparisonResultTab.Different)
				{
					controller = differentController;
				}
				else if (CurrentResultGrid == DataComparisonResultTab.All)
				{
					controller = allController;
				}
				else
				{
					return;
				}

				hideUnmodifiedColumns = value;

				if (controller.HasData)
				{
					controller.UpdateViewForHideUnmodifiedColumn();
				}
			}
		}

		/// <summary>
		/// UpdateLobData sets this only on the All and Different tabs; on the other tabs it is
		/// null.
		/// </summary>
		public ILobData DiffLobData
		{
			get;
			private set;
		}

		public ILobData CurrentLobData
		{
			get;
			private set;
		}

		/// <summary>
		/// Counts every tab page, including the conflict page while it is hidden.
		/// </summary>
		public int ItemCount
		{
			get
			{
				return this.tabControl.TabPages.Count;
			}
		}

		/// <summary>
		/// Reading this property changes state. For example, with six pages, searchStartIndex 0 and
		/// searchIndex 0, successive reads return the grids on pages 1 to 5. The next read wraps
		/// the index to 0, which equals the start index, so it returns null and the cycle ends.
		/// </summary>
		public ITextSearchProvider NextTarget
		{
			get
			{
				searchIndex++;

				if (searchIndex >= ItemCount)
				{
					searchIndex = 0;
				}

				if (searchIndex == searchStartIndex)
				{
					return null;
				}

				return this.tabControl.TabPages[searchIndex].Controls[0] as DataEditorGridControl;
			}
		}

		public ITextSearchProvider SearchTarget
		{
			get
			{
				// Null when no page is selected. Otherwise it is the first control on the selected
				// page, cast to a search provider.
				return this.tabControl.SelectedTabPage?.Controls[0] as ITextSearchProvider;
			}
		}

		public string ShortcutContext
		{
			get
			{
				return "Global";
			}
		}

		public FindReplaceOperations SupportedOperations
		{
			get
			{
				return FindReplaceOperations.Find | FindReplaceOperations.FindAll;
			}
		}

		public string Moniker
		{
			get
			{
				// Made of the active grid's moniker, the comparison object's name and the tab
				// name. It needs a selected comparison object, because Name is read without a null
				// check.
				return String.Format("{0}//{1}//{2}", CurrentControlAsComprareControl.Moniker, selectedComparisonObject.Name, CurrentResultGrid);
			}
		}

		public string DocumentView
		{
			get
			{
				return CurrentControlAsComprareControl.DocumentView;
			}
		}

		public Guid EditorFactoryId
		{
			get
			{
				return CurrentControlAsComprareControl.EditorFactoryId;
			}
		}

		public string CurrentText
		{
			get
			{
				return CurrentControlAsComprareControl.CurrentText;
			}
		}

		public ITargetSelection TargetSelection
		{
			get
			{
				return CurrentControlAsComprareControl.TargetSelection;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return CurrentControlAsComprareControl.IsEmpty;
			}
		}

		public System.Drawing.Rectangle ContentRect
		{
			get
			{
				return CurrentControlAsComprareControl.ContentRect;
			}
		}

		public System.Drawing.Rectangle ScreenRect
		{
			get
			{
				return CurrentControlAsComprareControl.ScreenRect;
			}
		}

		/// <summary>
		/// Maps the selected tab to its grid. On Conflict the target grid is returned only while it
		/// has focus; otherwise the source grid is used.
		/// </summary>
		DataEditorGridControl CurrentControlAsComprareControl
		{
			get
			{
				switch (CurrentResultGrid)
				{
					case DataComparisonResultTab.All:
						return this.allGrid;
					case DataComparisonResultTab.Different:
						return this.differentGrid;
					case DataComparisonResultTab.Source:
						return this.sourceGrid;
					case DataComparisonResultTab.Target:
						return this.targetGrid;
					case DataComparisonResultTab.Equal:
						return this.equalGrid;
					case DataComparisonResultTab.Conflict:
						return this.conflictTargetGrid.IsFocused ? this.conflictTargetGrid : this.conflictSourceGrid;
					default:
						throw new NotSupportedException(String.Format("Selected page = {0}", CurrentResultGrid));
				}
			}
		}

		private DataComparisonResultTab CurrentResultGrid
		{
			get
			{
				// Compares the selected page against each page field. Any other page, including
				// null, maps to All.
				Control selectedPage = this.tabControl.SelectedTabPage;

				if (selectedPage == this.sourceTabPage)
				{
					return DataComparisonResultTab.Source;
				}

				if (selectedPage == this.targetTabPage)
				{
					return DataComparisonResultTab.Target;
				}

				if (selectedPage == this.equalTabPage)
				{
					return DataComparisonResultTab.Equal;
				}

				if (selectedPage == this.conflictTabPage)
				{
					return DataComparisonResultTab.Conflict;
				}

				if (selectedPage == this.differentTabPage)
				{
					return DataComparisonResultTab.Different;
				}

				return DataComparisonResultTab.All;
			}
			set
			{
				// Assigning a page raises the tab control's SelectedPageChanged, which runs
				// OnSelectedPageChanged if the page actually changes.
				switch (value)
				{
					case DataComparisonResultTab.All:
						this.tabControl.SelectedTabPage = this.allTabPage;
						break;
					case DataComparisonResultTab.Different:
						this.tabControl.SelectedTabPage = this.differentTabPage;
						break;
					case DataComparisonResultTab.Source:
						this.tabControl.SelectedTabPage = this.sourceTabPage;
						break;
					case DataComparisonResultTab.Target:
						this.tabControl.SelectedTabPage = this.targetTabPage;
						break;
					case DataComparisonResultTab.Equal:
						this.tabControl.SelectedTabPage = this.equalTabPage;
						break;
					case DataComparisonResultTab.Conflict:
						this.tabControl.SelectedTabPage = this.conflictTabPage;
						break;
					default:
						throw new NotSupportedException(String.Format("SelectedTabPage {0}", value));
				}
			}
		}

		/// <summary>
		/// Hides the base Container property. Initialize sets it, and SetComparisonObject uses it
		/// to resolve serializers and build data sources.
		/// </summary>
		private new IIocContainer Container
		{
			get;
			set;
		}

		public void Initialize(IIocContainer container)
		{
			Container = container;
			InitializeControllers(container);
		}

		public void SetComparisonObject(IComparisonObject selectedComparisonObject, DataComparisonResultTab? tabToSelect = null)
		{
			// The argument must be a DataComparisonObject or null; any other type throws
			// InvalidCastException.
			this.SelectedComparisonObject = (DataComparisonObject)selectedComparisonObject;

			// Changing the tab here can re-enter this method through OnSelectedPageChanged when
			// self-updatable. The object is already stored, so the nested call loads the new tab,
			// and this call then clears and reloads it again.
			if (tabToSelect.HasValue)
			{
				CurrentResultGrid = tabToSelect.Value;
			}

			// Grids are cleared even for a null object, so no stale rows remain visible.
			ClearResultGrids();
			// Passing true forces the tab widths to be recomputed, because the record counts in
			// the captions may have changed.
			RefreshTabsText(true);

			// This tests the parameter, which shadows the field of the same name.
			if (selectedComparisonObject == null)
			{
				return;
			}

			// Only the selected tab gets a data source; the other grids stay empty until their tab
			// is selected and reloaded.
			try
			{
				switch (CurrentResultGrid)
				{
					case DataComparisonResultTab.Conflict:
						var sourceView = (GridView)this.conflictSourceGrid.MainView;
						var targetView = (GridView)this.conflictTargetGrid.MainView;
						// Both conflict views are kept in update mode until both data sources are
						// assigned, so neither pane redraws with half the data.
						sourceView.BeginUpdate();
						targetView.BeginUpdate();
						try
						{
							// Sets the conflict pane labels and icons for the current direction
							// before the data appears.
							CorrectVisibleParts();
							this.conflictSourceGrid.DataSource = new RecordsDataSource(this.Container.Resolve<IDataSerializer>(), SelectedComparisonObject, ComparisonState.ConflictSource);
							this.conflictTargetGrid.DataSource = new RecordsDataSource(this.Container.Resolve<IDataSerializer>(), SelectedComparisonObject, ComparisonState.ConflictTarget);
						}
						finally
						{
							sourceView.EndUpdate();
							targetView.EndUpdate();
						}
						break;
					case DataComparisonResultTab.Different:
						// BeginDataUpdate and EndDataUpdate in try/finally keep the view
						// consistent even if building the data source throws.
						this.differentGrid.MainView.BeginDataUpdate();
						try
						{
							this.differentGrid.DataSource = new DifferentDataSource(this.Container, SelectedComparisonObject);
						}
						finally
						{
							this.differentGrid.MainView.EndDataUpdate();
						}
						break;
					case DataComparisonResultTab.All:
						this.allGrid.MainView.BeginDataUpdate();
						try
						{
							this.allGrid.DataSource = new AllRecordsDataSource(this.Container, SelectedComparisonObject);
						}
						finally
						{
							this.allGrid.MainView.EndDataUpdate();
						}
						break;
					case DataComparisonResultTab.Source:
						this.sourceGrid.MainView.BeginDataUpdate();
						try
						{
							this.sourceGrid.DataSource = new InSourceDataSource(this.Container, SelectedComparisonObject);
						}
						finally
						{
							this.sourceGrid.MainView.EndDataUpdate();
						}
						break;
					case DataComparisonResultTab.Target:
						this.targetGrid.MainView.BeginDataUpdate();
						try
						{
							this.targetGrid.DataSource = new InTargetDataSource(this.Container, SelectedComparisonObject);
						}
						finally
						{
							this.targetGrid.MainView.EndDataUpdate();
						}
						break;
					case DataComparisonResultTab.Equal:
						this.equalGrid.MainView.BeginDataUpdate();
						try
						{
							this.equalGrid.DataSource = new EqualDataSource(this.Container, SelectedComparisonObject);
						}
						finally
						{
							this.equalGrid.MainView.EndDataUpdate();
						}
						break;
					default:
						break;
				}

				// Runs after the new data source is assigned, so the LOB values are read from the
				// freshly loaded grid.
				RegisterLobProvider();
				ComparisonObjectChanged?.Invoke(this, EventArgs.Empty);
			}
			catch (IOException ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		/// <summary>
		/// Stores the direction, re-captions the source and target tabs, and updates the conflict
		/// labels. The new direction is then passed to the four controllers other than equal and
		/// conflict.
		/// </summary>
		public void ChangeDirection(bool? sourceToTarget)
		{
			this.sourceToTarget = sourceToTarget;
			RefreshTabsText(false);
			CorrectVisibleParts();

			allController.ChangeDirection(sourceToTarget);
			differentController.ChangeDirection(sourceToTarget);
			sourceController.ChangeDirection(sourceToTarget);
			targetController.ChangeDirection(sourceToTarget);
		}

		/// <summary>
		/// Hides the append, edit, remove and end/cancel buttons, leaving only navigation in each
		/// grid's navigator. Every main view must be a CustomGridView or the cast throws. All grids
		/// share the control's bar manager.
		/// </summary>
		private void ApplyGridControlSettings()
		{
			foreach (DataEditorGridControl gridControl in this.gridControls)
			{
				gridControl.Dock = System.Windows.Forms.DockStyle.Fill;

				gridControl.UseEmbeddedNavigator = true;
				gridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
				gridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
				gridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
				gridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
				gridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;

				CustomGridView mainView = (CustomGridView)gridControl.MainView;
				mainView.RowHeight = 20;
				mainView.OptionsNavigation.UseTabKey = false;
				mainView.OptionsCustomization.AllowColumnMoving = false;
				mainView.Helper.BarManager = barManager;
			}
		}

		#region image tabs
		/// <summary>
		/// Only four pages get images here. This runs again whenever the visual style changes.
		/// </summary>
		private void InitTabPageImages()
		{
			this.differentTabPage.Image = imageRepository.GetImage(1838);
			this.sourceTabPage.Image = imageRepository.GetImage(1840);
			this.targetTabPage.Image = imageRepository.GetImage(1841);
			this.equalTabPage.Image = imageRepository.GetImage(1839);
		}
		#endregion

		/// <summary>
		/// Only the conflict page's visibility is actually switched. The exclude flags set the
		/// inverse DrawExcludedCaption, for example excludeSource true makes it false, and a null
		/// flag leaves that controller unchanged.
		/// </summary>
		public void UpdateTabsVisibility(bool showConflict, bool? excludeSource = null, bool? excludeDifferent = null, bool? excludeTarget = null, bool? excludeEqual = null)
		{
			this.conflictTabPage.PageVisible = showConflict;

			if (excludeSource.HasValue)
			{
				sourceController.DrawExcludedCaption = !excludeSource.Value;
			}

			if (excludeDifferent.HasValue)
			{
				differentController.DrawExcludedCaption = !excludeDifferent.Value;
			}

			if (excludeTarget.HasValue)
			{
				targetController.DrawExcludedCaption = !excludeTarget.Value;
			}

			if (excludeEqual.HasValue)
			{
				equalController.DrawExcludedCaption = !excludeEqual.Value;
			}
		}

		public void UpdateCheckStates()
		{
			if (CurrentResultGrid == DataComparisonResultTab.Conflict)
			{
				return;
			}

			// The view must be a CheckColumnGridView. Column 0 is treated as the check column, and
			// a view with no columns is left alone.
			CheckColumnGridView currentView = (CheckColumnGridView)CurrentControlAsComprareControl.MainView;

			if (currentView.Columns.Count > 0)
			{
				currentView.UpdateCheckStates(currentView.Columns[0]);
				currentView.LayoutChanged();
			}
		}

		public void ChangeVisibleColumns()
		{
			if (CurrentResultGrid != DataComparisonResultTab.Conflict)
			{
				var mainView = (GridView)this.CurrentControlAsComprareControl.MainView;
				mainView.ColumnsCustomization();
			}
		}

		public void DismissLobData()
		{
			Dismiss?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Null or empty arguments keep the current caption. The refresh does not force a width
		/// pass, but RefreshTabsText still recomputes widths when any caption text changes.
		/// </summary>
		public void SetTabPageCaptions(string all = null, string source = null, string different = null, string target = null, string equal = null, string conflict = null)
		{
			if (!String.IsNullOrEmpty(all))
			{
				TextOnlyAll = all;
			}

			if (!String.IsNullOrEmpty(source))
			{
				TextOnlySource = source;
			}

			if (!String.IsNullOrEmpty(different))
			{
				TextOnlyDifferent = different;
			}

			if (!String.IsNullOrEmpty(target))
			{
				TextOnlyTarget = target;
			}

			if (!String.IsNullOrEmpty(equal))
			{
				TextOnlyEqual = equal;
			}

			if (!String.IsNullOrEmpty(conflict))
			{
				TextOnlyConflict = conflict;
			}

			RefreshTabsText(false);
		}

		/// <summary>
		/// inRow chooses between moving within the current row and moving along the column; next
		/// sets the direction. Tabs other than All and Different are ignored.
		/// </summary>
		public void NavigateDifference(bool inRow, bool next)
		{
			CompareController controller;

			if (CurrentResultGrid == DataComparisonResultTab.All)
			{
				controller = allController;
			}
			else if (CurrentResultGrid == DataComparisonResultTab.Different)
			{
				controller = differentController;
			}
			else
			{
				return;
			}

			if (inRow)
			{
				controller.ShowDifferenceInRow(next);
			}
			else
			{
				controller.ShowDifferenceInColumn(next);
			}
		}

		/// <summary>
		/// Handlers are kept by the helper and looked up again by UpdateCommand and InvokeCommand.
		/// </summary>
		public void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
		{
			commandTargetHelper.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
		}

		public CommandStatus UpdateCommand(ICommand command, object instance)
		{
			return commandTargetHelper.UpdateCommand(command, instance);
		}

		public CommandStatus InvokeCommand(ICommand command, object instance)
		{
			return commandTargetHelper.InvokeCommand(command, instance);
		}

		public bool Find(IFindReplaceParameters parameters)
		{
			return CurrentControlAsComprareControl.Find(parameters);
		}

		public bool FindNext()
		{
			return CurrentControlAsComprareControl.FindNext();
		}

		public bool FindAll(IFindReplaceParameters parameters, ISearchResultSet results)
		{
			return CurrentControlAsComprareControl.FindAll(parameters, results);
		}

		public void HighlightMatch(TextSpan matchSpan)
		{
			CurrentControlAsComprareControl.HighlightMatch(matchSpan);
		}

		/// <summary>
		/// Marking and replacing are not offered, consistent with SupportedOperations.
		/// </summary>
		public int MarkAll(IFindReplaceParameters parameters, bool clearPrevious)
		{
			throw new NotSupportedException();
		}

		public bool ReplaceCurrent(IFindReplaceParameters parameters)
		{
			throw new NotSupportedException();
		}

		public int ReplaceAll(IFindReplaceParameters parameters, ISearchResultSet results)
		{
			throw new NotSupportedException();
		}

		public void GoToResult(ISearchResult searchResult)
		{
			CurrentControlAsComprareControl.GoToResult(searchResult);
		}

		public void TrackResults(IList<ISearchResult> results)
		{
			CurrentControlAsComprareControl.TrackResults(results);
		}

		/// <summary>
		/// Each tab caption is sample-read before and after the update so that changes in the
		/// record count text, not only in the tab text, trigger a width recalculation.
		/// </summary>
		private void RefreshTabsText(bool assignDefaultImageIndeces = false)
		{
			// This guard covers calls made before InitializeComponent has created the pages.
			if (this.differentTabPage == null)
			{
				return;
			}

			DataComparisonObject comparisonObject = this.SelectedComparisonObject;
			bool isEmpty = (comparisonObject == null);
			List<string> oldTexts = new List<string>();
			List<string> newTexts = new List<string>();
			foreach (XtraTabPage page in this.tabControl.TabPages)
			{
				oldTexts.Add(this.tabControl.GetTabPageCaption(page));
			}

			bool needFixWidth = false;

			if (this.differentTabPage.Text != TextOnlyDifferent)
			{
				this.differentTabPage.Text = TextOnlyDifferent;
				needFixWidth = true;
			}
			// With no comparison object, every count is shown as 0.
			this.tabControl.SetRecordCountText(this.differentTabPage, isEmpty ? 0 : comparisonObject.ComparisonResult.DifferentRecordCount);

			if (this.allTabPage.Text != TextOnlyAll)
			{
				this.allTabPage.Text = TextOnlyAll;
				needFixWidth = true;
			}
			this.tabControl.SetRecordCountText(this.allTabPage, isEmpty ? 0 :  (isEmpty ? 0 : comparisonObject.ComparisonResult.GetTotalRecords()));

			// With sourceToTarget false, the source page shows the target caption and the target
			// page shows the source caption, while the counts stay bound to the same pages.
			string tabTextForSource = sourceToTarget ?? true ? TextOnlySource : TextOnlyTarget;
			if (this.sourceTabPage.Text != tabTextForSource)
			{
				this.sourceTabPage.Text = tabTextForSource;
				needFixWidth = true;
			}
			this.tabControl.SetRecordCountText(this.sourceTabPage, isEmpty ? 0 : comparisonObject.ComparisonResult.SourceRecordCount);

			string tabTextForTarget = sourceToTarget ?? true ? TextOnlyTarget : TextOnlySource;
			if (this.targetTabPage.Text != tabTextForTarget)
			{
				this.targetTabPage.Text = tabTextForTarget;
				needFixWidth = true;
			}
			this.tabControl.SetRecordCountText(this.targetTabPage, isEmpty ? 0 : comparisonObject.ComparisonResult.TargetRecordCount);

			if (this.equalTabPage.Text != TextOnlyEqual)
			{
				this.equalTabPage.Text = TextOnlyEqual;
				needFixWidth = true;
			}			
			this.tabControl.SetRecordCountText(this.equalTabPage, isEmpty ? 0 : comparisonObject.ComparisonResult.EqualRecordCount);

			if (this.conflictTabPage.Text != TextOnlyConflict)
			{
				this.conflictTabPage.Text = TextOnlyConflict;
				needFixWidth = true;
			}
			// The conflict tab shows both sides; for example, 3 conflicting source rows and 5
			// target rows give "3 | 5".
			string countText = String.Format("{0} | {1}", isEmpty ? 0 : comparisonObject.ComparisonResult.ConflictedSourceRecordCount, isEmpty ? 0 : comparisonObject.ComparisonResult.ConflictedTargetRecordCount);
			this.tabControl.SetRecordCountText(this.conflictTabPage, countText);

			foreach (XtraTabPage page in this.tabControl.TabPages)
			{
				newTexts.Add(this.tabControl.GetTabPageCaption(page));
			}

			// Widths are zeroed first so the minimum header widths are measured from the new
			// captions. Each page then gets its measured width plus its page spacing. When the
			// measurement is null, "i < null" is false and the loop is skipped.
			if (assignDefaultImageIndeces || needFixWidth || !newTexts.SequenceEqual(oldTexts))
			{
				for (int i = 0; i < this.tabControl.TabPages.Count; i++)
				{
					this.tabControl.TabPages[i].TabPageWidth = 0;
				}

				var viewInfoCollection = this.tabControl.CalcTabPageHeaderMinWidth();

				for (int i = 0; i < viewInfoCollection?.Count; i++)
				{
					this.tabControl.TabPages[i].TabPageWidth = viewInfoCollection[i].Bounds.Width + this.tabControl.GetPageSpacingForIndex(this.tabControl.TabPages[i]);
				}
			}
		}

		/// <summary>
		/// Does nothing without a comparison object. Both branches set the same label texts; only
		/// the icons swap sides when the direction is false.
		/// </summary>
		private void CorrectVisibleParts()
		{
			if (this.SelectedComparisonObject == null)
			{
				return;
			}

			if (this.sourceToTarget ?? true)
			{
				this.lbSourceConflict.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(SelectedComparisonObject.Source.ObjectType));
				this.lbTargetConflict.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(SelectedComparisonObject.Target.ObjectType));
				this.lbSourceConflict.Text = CompareRes.DataComparisonResultsControl_lbSourceConflict_Text;
				this.lbTargetConflict.Text = CompareRes.DataComparisonResultsControl_lbTargetConflict_Text;
			}
			else
			{
				this.lbSourceConflict.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(SelectedComparisonObject.Target.ObjectType));
				this.lbTargetConflict.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(SelectedComparisonObject.Source.ObjectType));
				this.lbSourceConflict.Text = CompareRes.DataComparisonResultsControl_lbSourceConflict_Text;
				this.lbTargetConflict.Text = CompareRes.DataComparisonResultsControl_lbTargetConflict_Text;
			}

		}

		/// <summary>
		/// Each controller receives the container, this control, its grid and its view; the equal
		/// controller also gets an extra true argument. All seven controllers route LOB and check
		/// events to the same two handlers.
		/// </summary>
		private void InitializeControllers(IIocContainer container)
		{
			this.differentController = container.Resolve<CompareController>(container, ComparisonState.Different, this, this.differentGrid, this.differentView);
			this.allController = container.Resolve<CompareController>(container, ComparisonState.All, this, this.allGrid, this.allView);
			this.sourceController = container.Resolve<CompareController>(container, ComparisonState.Source, this, this.sourceGrid, this.sourceView);
			this.targetController = container.Resolve<CompareController>(container, ComparisonState.Target, this, this.targetGrid, this.targetView);
			this.equalController = container.Resolve<CompareController>(container, ComparisonState.Equal, this, this.equalGrid, this.equalView, true);
			this.conflictSourceController = container.Resolve<ConflictCompareController>(container, this, this.conflictSourceGrid, this.conflictSourceView);
			this.conflictTargetController = container.Resolve<ConflictCompareController>(container, this, this.conflictTargetGrid, this.conflictTargetView);

			this.differentController.LobDataChanged += ControllerLobDataChanged;
			this.differentController.GridCheckChanged += ControllerCheckedColumnChanged;

			this.allController.LobDataChanged += ControllerLobDataChanged;
			this.allController.GridCheckChanged += ControllerCheckedColumnChanged;

			this.sourceController.LobDataChanged += ControllerLobDataChanged;
			this.sourceController.GridCheckChanged += ControllerCheckedColumnChanged;			

			this.targetController.LobDataChanged += ControllerLobDataChanged;
			this.targetController.GridCheckChanged += ControllerCheckedColumnChanged;

			this.equalController.LobDataChanged += ControllerLobDataChanged;
			this.equalController.GridCheckChanged += ControllerCheckedColumnChanged;

			this.conflictSourceController.LobDataChanged += ControllerLobDataChanged;
			this.conflictSourceController.GridCheckChanged += ControllerCheckedColumnChanged;

			this.conflictTargetController.LobDataChanged += ControllerLobDataChanged;
			this.conflictTargetController.GridCheckChanged += ControllerCheckedColumnChanged;
		}

		private void ControllerLobDataChanged(object sender, EventArgs e)
		{
			RegisterLobProvider();
		}

		private void ControllerCheckedColumnChanged(object sender, EventArgs e)
		{
			// The sender is ignored, so the event always reports the tab that is currently
			// selected.
			ResultGridCheckChanged?.Invoke(this, CurrentResultGrid);
		}

		private void InitGridViews()
		{
			// A chained assignment gives all seven views the same column header height of 21.
			this.conflictSourceView.ColumnPanelRowHeight =
				this.conflictTargetView.ColumnPanelRowHeight =
				this.targetView.ColumnPanelRowHeight =
				this.allView.ColumnPanelRowHeight = 
				this.differentView.ColumnPanelRowHeight = 
				this.equalView.ColumnPanelRowHeight =
				this.sourceView.ColumnPanelRowHeight =  21;
		}

		private void UpdateLobData(bool closing)
		{
			if (LobDataChanged == null)
			{
				return;
			}

			// The old references are kept so that the event fires only when the grid now returns a
			// different LOB object.
			ILobData oldDiffLobData = DiffLobData;
			ILobData oldCurrentLobData = CurrentLobData;
			DiffLobData = CurrentLobData = null;

			switch (CurrentResultGrid)
			{
				case DataComparisonResultTab.All:
					DiffLobData = this.allGrid.DiffLobData;
					CurrentLobData = this.allGrid.CurrentLobValue;
					break;
				case DataComparisonResultTab.Different:
					DiffLobData = this.differentGrid.DiffLobData;
					CurrentLobData = this.differentGrid.CurrentLobValue;
					break;
				// Outside All and Different, only the current value is taken from the active grid,
				// and DiffLobData stays null.
				default:
					CurrentLobData = CurrentControlAsComprareControl.CurrentLobValue;
					break;
			}

			if (DiffLobData != oldDiffLobData || CurrentLobData != oldCurrentLobData)
			{
				// The closing flag is passed through; it is true only when called from Dispose.
				LobDataChanged?.Invoke(this, new LobDataChangedEventArgs(closing));
			}
		}

		private void RegisterLobProvider()
		{
			UpdateLobData(false);
		}

		/// <summary>
		/// Grids without a data source are skipped. For each other grid, the check columns, page
		/// offset and columns are reset, and the data source is detached before it is disposed, so
		/// the grid never reads a disposed source. The main view must be a CheckColumnGridView.
		/// </summary>
		private void ClearResultGrids()
		{
			Tracer.WriteInfoLine(Parent?.Name + " (DataComparisonResultsControl): Clear result grids.");

			foreach (DataEditorGridControl gridControl in this.gridControls)
			{
				if (gridControl.DataSource == null)
				{
					continue;
				}

				CheckColumnGridView view = gridControl.MainView as CheckColumnGridView;
				view.BeginUpdate();
				try
				{
					view.ClearCheckColumns();
					view.ClearGroupCheckColumns();
					gridControl.CurrentPageOffset = 0;
					view.Columns.Clear();
					object dataSource = gridControl.DataSource;
					gridControl.DataSource = null;
					dataSource.TryDispose();
				}
				finally
				{
					view.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Applies only when the view is bound to a VirtualDataSource, whose FixedColumnsCount
		/// gives the number of key columns. The first key columns are pinned left, or unpinned,
		/// skipping the check column, and then put back at visible positions 0 to N-1. For example,
		/// 2 key columns in a 6-column view puts columns 0 and 1 at visible indexes 0 and 1.
		/// </summary>
		private void SetLockState(ColumnView view, bool lockState)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			VirtualDataSource virtualDataSource = view.DataSource as VirtualDataSource;

			if (virtualDataSource == null)
			{
				return;
			}

			int columnCount = view.Columns.Count;
			int keyColumnsCount = virtualDataSource.FixedColumnsCount;

			view.BeginUpdate();
			try
			{
				if (columnCount <= keyColumnsCount)
				{
					// The return inside try still runs the finally block, so EndUpdate always
					// follows BeginUpdate.
					return;
				}
				for (int i = 0; i < keyColumnsCount; i ++)
				{
					if (view.Columns[i].FieldName != UseInScriptColumnName)
					{
						view.Columns[i].Fixed = lockState ? DevExpress.XtraGrid.Columns.FixedStyle.Left : DevExpress.XtraGrid.Columns.FixedStyle.None;
					}
				}
				for (int i = 0; i < keyColumnsCount; i++)
				{
					view.Columns[i].VisibleIndex = i;
				}
			}
			finally
			{
				view.EndUpdate();
			}
		}

		/// <summary>
		/// Places each visible body column and its two sub-columns one after another, starting
		/// right after the key columns plus one slot. For example, with 2 key columns, the first
		/// body column goes to index 3, its sub-columns to 4 and 5, and the next body column to 6.
		/// </summary>
		private void SetBodyColumnVisibility(GridView view)
		{
			if (this.SelectedComparisonObject == null)
			{
				return;
			}

			int visibleIndex = this.SelectedComparisonObject.KeyColumns.Count + 1;

			view.BeginUpdate();
			try
			{
				for (int i = 0; i < view.Columns.Count; i++)
				{
					var bodyColumn = view.Columns[i];

					if (bodyColumn.Caption != BodyColumnCaption || !bodyColumn.Visible)
					{
						continue;
					}

					var subColumns = (GridColumn[])bodyColumn.Tag;

					bodyColumn.VisibleIndex = visibleIndex++;
					subColumns[0].VisibleIndex = visibleIndex++;
					subColumns[1].VisibleIndex = visibleIndex++;
				}
			}
			finally
			{
				view.EndUpdate();
			}
		}

		/// <summary>
		/// Only Source and Target are handled and any other tab throws. The HideEmptyColumns setter
		/// checks AllowHideEmptyColumns first, so the throw is not reached through that path.
		/// </summary>
		private void OnHideEmptyColumnsChanged(bool hideEmptyColumns)
		{
			if (this.SelectedComparisonObject == null)
			{
				return;
			}

			CompareController controller;
			switch (CurrentResultGrid)
			{
				case DataComparisonResultTab.Source:
					controller = this.sourceController;
					break;
				case DataComparisonResultTab.Target:
					controller = this.targetController;
					break;
				default:
					throw new NotSupportedException();
			}
			controller.HideEmptyColumns(hideEmptyColumns);
		}

		private void OnConflictSplitterDoubleClick(object sender, EventArgs e)
		{
			// Centers the splitter inside the space left after the splitter itself. For example, a
			// width of 301 and a splitter width of 5 give position 148.
			this.spliterConflict.SplitterPosition = (int)((this.spliterConflict.Width - this.spliterConflict.SplitterBounds.Width) / 2f);
		}

		private void OnConflictTabPageVisibleChanged(object sender, EventArgs e)
		{
			// The Tag marks that the conflict page has changed visibility once. After that, size
			// changes no longer re-center the splitter.
			this.conflictTabPage.Tag = true;
		}

		private void OnConflictTabPageSizeChanged(object sender, EventArgs e)
		{
			// The splitter is centered automatically only while the Tag is unset, so a position
			// the user chose later is kept.
			if (this.conflictTabPage.Tag == null)
			{
				OnConflictSplitterDoubleClick(null, EventArgs.Empty);
			}
		}

		private void OnSelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Reloads the same object into the newly selected tab. SetComparisonObject is called
			// without a tab, so it does not switch pages again.
			if (selfUpdatable)
			{
				SetComparisonObject(SelectedComparisonObject, null);
			}
			SelectedTabChanged?.Invoke(this, this.CurrentResultGrid);
		}

		private void OnCanIncludeInScriptChanged(object sender, EventArgs e)
		{
			// Only these three tabs toggle the check column. The sender must be a
			// DataComparisonObject, and the column is found by its field name.
			if (CurrentResultGrid == DataComparisonResultTab.Different ||
				CurrentResultGrid == DataComparisonResultTab.Source ||
				CurrentResultGrid == DataComparisonResultTab.Target)
			{
				var view = (ColumnView)CurrentControlAsComprareControl.MainView;

				if (view.Columns.Count > 0)
				{
					view.Columns[UseInScriptColumnName].Visible = ((DataComparisonObject)sender).CanIncludeInScript;
				}
			}
		}

		private void OnDifferentGridColumnViewCustomizationFormShown(object sender, EventArgs e)
		{
			// Body columns are reordered before the column customization form appears, so they
			// stay grouped with their sub-columns.
			this.hiddenBodyColumns.Clear();
			SetBodyColumnVisibility(this.differentView);
		}

		private void VisualStyleChanged(object sender, EventArgs e)
		{
			InitTabPageImages();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Grids are cleared before the LOB update so it reads empty grids, and listeners
				// get the closing flag and then Dismiss. After that, the LOB provider is closed if
				// the data view service is available, both event handlers are detached, and the
				// controllers and image repository are disposed.
				ClearResultGrids();
				UpdateLobData(true);
				DismissLobData();
				ServiceManager.GetService<IDataViewService>()?.CloseLobProvider(this);
				this.tabControl.SelectedPageChanged -= OnSelectedPageChanged;
				ServiceManager.GetService<IVisualStyleService>().StyleChanged -= VisualStyleChanged;
				this.imageRepository.Dispose();
				this.differentController.Dispose();
				this.allController.Dispose();
				this.sourceController.Dispose();
				this.targetController.Dispose();
				this.equalController.Dispose();
				this.conflictSourceController.Dispose();
				this.conflictTargetController.Dispose();
				this.components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the pages in the order all, source, different, target, equal, conflict. The
		/// conflict page starts hidden and shows a top label panel above a split pair of read-only
		/// grids. The five main views allow sorting but no filtering.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.spliterConflict = new DevExpress.XtraEditors.SplitContainerControl();
			this.pnConflictTop = new DevExpress.XtraEditors.PanelControl();
			this.pnConflict = new DevExpress.XtraEditors.PanelControl();
			this.lbSourceConflict = new DevExpress.XtraEditors.LabelControl();
			this.lbTargetConflict = new DevExpress.XtraEditors.LabelControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barAndDockingController = new Devart.Shell.UI.XtraBars.DBarAndDockingController(this.components);
			this.tabControl = new CompareTabControl();
			this.differentTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.allTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.sourceTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.targetTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.equalTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.conflictTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.differentGrid = new CompareGridControl();
			this.allGrid = new CompareGridControl();
			this.equalGrid = new CompareGridControl();
			this.sourceGrid = new CompareGridControl();
			this.targetGrid = new CompareGridControl();
			this.conflictSourceGrid = new BaseCompareGridControl();
			this.conflictTargetGrid = new BaseCompareGridControl();
			this.sourceView = new CompareGridView(ComparisonState.Source);
			this.targetView = new CompareGridView(ComparisonState.Target);
			this.equalView = new CompareGridView(ComparisonState.Equal);
			this.differentView = new CompareGridView(ComparisonState.Different);
			this.allView = new CompareGridView(ComparisonState.All);
			this.conflictSourceView = new BaseCompareGridView();
			this.conflictTargetView = new BaseCompareGridView();
			this.borderConflictLeft = new Devart.Shell.Controls.BorderControl();
			this.borderConflictRight = new Devart.Shell.Controls.BorderControl();
			this.imageRepository = new CompareImageRepository(new System.Drawing.Size(24, 16));
			((System.ComponentModel.ISupportInitialize)(this.differentGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.allGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.equalGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictSourceGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictTargetGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.differentView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.allView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.equalView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictSourceView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictTargetView)).BeginInit();
			this.SuspendLayout();

			this.components.Add(this.conflictTabPage);
			this.components.Add(this.sourceView);
			this.components.Add(this.targetView);
			this.components.Add(this.equalView);
			this.components.Add(this.conflictSourceView);
			this.components.Add(this.conflictTargetView);
			this.components.Add(this.differentView);
			this.components.Add(this.allView);
			// 
			// pnConflictTop
			// 
			this.pnConflictTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnConflictTop.Height = 23;
			this.pnConflictTop.Name = "pnConflictTop";
			this.pnConflictTop.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.pnConflictTop.Controls.Add(this.lbSourceConflict);
			this.pnConflictTop.Controls.Add(this.lbTargetConflict);
			// 
			// pnConflict
			// 
			this.pnConflict.Location = new System.Drawing.Point(0, 0);
			this.pnConflict.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnConflict.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnConflict.Name = "pnConflict";
			// 
			// spliterConflict
			// 
			this.spliterConflict.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spliterConflict.Name = "spliterConflict";
			this.spliterConflict.Size = new System.Drawing.Size(300, 100);
			this.spliterConflict.Horizontal = true;
			this.spliterConflict.SplitterPosition = 150;
			this.spliterConflict.Panel1.MinSize = 100;
			this.spliterConflict.Panel2.MinSize = 100;
			this.spliterConflict.Panel1.Controls.Add(this.borderConflictLeft);
			this.spliterConflict.Panel1.Controls.Add(this.conflictSourceGrid);
			this.spliterConflict.Panel2.Controls.Add(this.borderConflictRight);
			this.spliterConflict.Panel2.Controls.Add(this.conflictTargetGrid);
			this.spliterConflict.DoubleClick += new System.EventHandler(this.OnConflictSplitterDoubleClick);
			// 
			// lbSourceConflict
			// 
			this.lbSourceConflict.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbSourceConflict.AutoSize = true;
			this.lbSourceConflict.Text = "In Source";
			// 
			// lbTargetConflict
			// 
			this.lbTargetConflict.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbTargetConflict.AutoSize = true;
			this.lbTargetConflict.Text = "In Target";
			// 
			// barManager
			// 
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Controller = this.barAndDockingController;
			this.barManager.Form = this;
			// 
			// sourceGrid
			// 
			this.sourceGrid.MainView = this.sourceView;
			this.sourceGrid.Name = "sourceGrid";
			this.sourceView.OptionsCustomization.AllowSort = true;
			this.sourceView.OptionsCustomization.AllowFilter = false;
			// 
			// targetGrid
			// 
			this.targetGrid.MainView = this.targetView;
			this.targetGrid.Name = "targetGrid";
			this.targetView.OptionsCustomization.AllowSort = true;
			this.targetView.OptionsCustomization.AllowFilter = false;
			// 
			// equalGrid
			// 
			this.equalGrid.MainView = this.equalView;
			this.equalGrid.Name = "equalGrid";
			this.equalView.OptionsCustomization.AllowSort = true;
			this.equalView.OptionsCustomization.AllowFilter = false;
			// 
			// differentGrid
			// 
			this.differentGrid.MainView = this.differentView;
			this.differentGrid.Name = "differentGrid";
			this.differentView.OptionsCustomization.AllowSort = true;
			this.differentView.OptionsCustomization.AllowFilter = false;
			this.differentView.ShowCustomizationForm += new System.EventHandler(this.OnDifferentGridColumnViewCustomizationFormShown);
			// 
			// allGrid
			// 
			this.allGrid.MainView = this.allView;
			this.allGrid.Name = "allGrid";
			this.allView.OptionsCustomization.AllowSort = true;
			this.allView.OptionsCustomization.AllowFilter = false;
			// 
			// conflictSourceGrid
			// 
			this.conflictSourceGrid.MainView = this.conflictSourceView;
			this.conflictSourceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.conflictSourceView.OptionsCustomization.AllowSort = false;
			this.conflictSourceView.OptionsCustomization.AllowFilter = false;
			this.conflictSourceView.OptionsBehavior.Editable = false;
			// 
			// conflictTargetGrid
			// 
			this.conflictTargetGrid.MainView = this.conflictTargetView;
			this.conflictTargetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.conflictTargetView.OptionsCustomization.AllowSort = false;
			this.conflictTargetView.OptionsCustomization.AllowFilter = false;
			this.conflictTargetView.OptionsBehavior.Editable = false;
			// 
			// borderConflictLeft
			// 
			this.borderConflictLeft.Name = "borderConflictLeft";
			this.borderConflictLeft.Dock = System.Windows.Forms.DockStyle.Right;
			this.borderConflictLeft.Width = 1;
			// 
			// borderConflictRight
			// 
			this.borderConflictRight.Name = "borderConflictRight";
			this.borderConflictRight.Dock = System.Windows.Forms.DockStyle.Left;
			this.borderConflictRight.Width = 1;
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Images = this.imageRepository.ImageList;
			this.tabControl.Name = "tabControl";
			this.tabControl.PaintStyleName = "CustomViewInfoRegistrator";
			this.tabControl.SelectedTabPageIndex = 0;
			this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
			this.tabControl.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
			this.tabControl.TabIndex = 2;
			this.tabControl.TabPages.Add(this.allTabPage);
			this.tabControl.TabPages.Add(this.sourceTabPage);
			this.tabControl.TabPages.Add(this.differentTabPage);
			this.tabControl.TabPages.Add(this.targetTabPage);
			this.tabControl.TabPages.Add(this.equalTabPage);
			this.tabControl.TabPages.Add(this.conflictTabPage);
			this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnSelectedPageChanged);
			// 
			// tpAll
			// 
			this.allTabPage.Controls.Add(this.allGrid);
			this.allTabPage.Name = "tpAll";
			this.allTabPage.TabIndex = 0;
			// 
			// tpSource
			// 
			this.sourceTabPage.Controls.Add(this.sourceGrid);
			this.sourceTabPage.Name = "tpSource";
			this.sourceTabPage.TabIndex = 1;
			// 
			// tpDifferent
			// 
			this.differentTabPage.Controls.Add(this.differentGrid);
			this.differentTabPage.Name = "tpDifferent";
			this.differentTabPage.TabIndex = 2;
			// 
			// tpTarget
			// 
			this.targetTabPage.Controls.Add(this.targetGrid);
			this.targetTabPage.Name = "tpTarget";
			this.targetTabPage.TabIndex = 3;
			// 
			// tpEqual
			// 
			this.equalTabPage.Controls.Add(this.equalGrid);
			this.equalTabPage.Name = "tpEqual";
			this.equalTabPage.TabIndex = 4;
			// 
			// tpConflict
			// 
			this.conflictTabPage.Controls.Add(this.spliterConflict);
			this.conflictTabPage.Controls.Add(this.pnConflictTop);
			this.conflictTabPage.Controls.Add(this.pnConflict);
			this.conflictTabPage.Name = "tpConflict";
			this.conflictTabPage.Visible = false;
			this.conflictTabPage.PageVisible = false;
			this.conflictTabPage.TabIndex = 5;
			this.conflictTabPage.SizeChanged += new System.EventHandler(this.OnConflictTabPageSizeChanged);
			this.conflictTabPage.VisibleChanged += new System.EventHandler(this.OnConflictTabPageVisibleChanged);
			// 
			// DataComparisonResultsControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			((System.ComponentModel.ISupportInitialize)(this.differentGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.allGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.equalGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictSourceGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictTargetGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.differentView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.allView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.equalView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictSourceView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conflictTargetView)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Takes the conflict label texts from resources, replacing the designer defaults;
		/// CorrectVisibleParts later sets the same texts again.
		/// </summary>
		private void InitializeLocalization()
		{
			this.lbSourceConflict.Text = CompareRes.DataComparisonResultsControl_lbSourceConflict_Text;
			this.lbTargetConflict.Text = CompareRes.DataComparisonResultsControl_lbTargetConflict_Text;
		}
	}
}
