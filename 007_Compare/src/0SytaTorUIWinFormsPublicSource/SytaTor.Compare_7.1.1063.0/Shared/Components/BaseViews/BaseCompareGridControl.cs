/*
 * A grid control and view that show data compare results with check boxes, large-object cells and
 * custom context menus. The control reads the focused cell's value: a LobStream is loaded into a
 * Lob object, marked as text or binary. It lets subscribers supply LOB objects through
 * CustomCreateLob. The view links header and cell check boxes to a selection storage taken from
 * its data source, and swaps in a data controller whose visible index collection reports a zero
 * maximum count. It rebuilds and prunes context menus and sets column captions and best-fit limits
 * when columns are populated. The static pair RemoveViewFromControl and RestoreViewInControl must
 * be called in that order, with only one removal outstanding at a time.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;

using Devart.SytaTor;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor.DataEditor;
using Devart.SytaTor.DataEditor.XtraGrid;
using Devart.SytaTor.DataEditor.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using Devart.SytaTor.Compare.Cache;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
    // The view part of the compare DataEditor control
    public class BaseCompareGridControl : DataEditorGridControl
    {
        #region Events

        /// <summary>
        /// Raised by CreateLob before the base implementation runs; a handler may set args.LobData,
        /// and if it leaves it null the base class creates the object instead.
        /// </summary>
        public event EventHandler<CreateLobEventArgs> CustomCreateLob;

        #endregion

        #region .ctor

        public BaseCompareGridControl() : base()
        {
        }

        #endregion

        /// <summary>
        /// Yields null when GetFocusedColumn finds no column; otherwise it is the LOB built from
        /// the focused row's value in that column.
        /// </summary>
        public override ILobData CurrentLobValue
        {
            get
            {
                GridColumn column = GetFocusedColumn();
                if (column == null)
                    return null;

                return GetLobData(column);
            }
        }

        /// <summary>
        /// Returns null before the window handle exists, when there is no data source, or when the
        /// focused view is not a ColumnView.
        /// </summary>
        protected GridColumn GetFocusedColumn()
        {
            if (!IsHandleCreated || DataSource == null)
            {
                return null;
            }
            
            ColumnView cv = FocusedView as ColumnView;
            if (cv == null)
            {
                return null;
            }
            
            return cv.FocusedColumn;
        }

        /// <summary>
        /// Only LobStream cells get special handling; any other value falls back to the base
        /// behaviour. For a LobStream, the base result is cast to Lob, flagged as text when the
        /// stream is not binary, and filled from the stream's contents.
        /// </summary>
        protected override ILobData GetLobData(GridColumn column)
        {
            LobStream lobStream = column.View.GetRowCellValue(column.View.FocusedRowHandle, column) as LobStream;
            if (lobStream == null)
                return base.GetLobData(column);

            Lob lobData = (Lob)base.GetLobData(column);
            lobData.IsTextStream = !lobStream.IsBinary;
            if (lobData.IsTextStream)
                lobData.Encoding = Encoding.Unicode;

            Stream valueStream = null;
            try
            {
                valueStream = lobStream.OpenStream();
                lobData.Initialize(valueStream);
            }
            finally
            {
                // The stream is closed once Initialize returns or throws, so it never outlives
                // this call.
                if (valueStream != null)
                    valueStream.Close();
            }
            return lobData;
        }

        /// <summary>
        /// The event gets the first chance to supply the object; base.CreateLob runs only when no
        /// handler is attached or the handler returns null.
        /// </summary>
        protected override ILobData CreateLob(bool isBin)
        {
            ILobData lobData = null;
            if (CustomCreateLob != null)
            {
                CreateLobEventArgs args = new CreateLobEventArgs();
                args.IsBinary = isBin;
                CustomCreateLob(this, args);
                lobData = args.LobData;
            }
            if (lobData == null)
                lobData = base.CreateLob(isBin);

            return lobData;
        }

        #region RegisterAvailableViews

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            // Added after the base registrations, so the data-grid view becomes available
            // alongside the standard ones.
            collection.Add(new DataGridViewInfoRegistrator());
        }

        #endregion

    }

    // the base class for datagrid views, based on DataEditor view 
    public class BaseCompareGridView : DataEditorGridView
    {
        #region Constants

        /// <summary>
        /// Two-line caption: column name, then data type name in grey, one size smaller. For name
        /// "Id" and type "int" it gives "Id", a line break, then
        /// "&lt;color=#888888&gt;&lt;size=-1&gt;int&lt;/size&gt;&lt;/color&gt;".
        /// </summary>
        public const string CaptionFormat = "{0}\r\n<color=#888888><size=-1>{1}</size></color>";
        /// <summary>
        /// Joins two names with a slash, e.g. "A" and "B" become "A / B".
        /// </summary>
        public const string MappedColumnsCaptionFormat = "{0} / {1}";
        public const string MappedColumnsTypesCaptionFormat = "{0} / {1}";

        #endregion

        #region NestedTypes

        sealed class BaseDataController : CurrencyDataController
        {
            protected override VisibleIndexCollection CreateVisibleIndexCollection()
            {
                return new BaseVisibleIndexCollection(this);
            }
            #region NestedTypes

            /// <summary>
            /// GetMaxCount returns zero, as the comment in CreateDataController describes.
            /// </summary>
            private sealed class BaseVisibleIndexCollection : DataControllerVisibleIndexCollection
            {
                internal BaseVisibleIndexCollection(DataController dataController) : base(dataController)
                {
                }

                protected override int GetMaxCount()
                {
                    return 0;
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// When false, AddGridViewRowsMenuItems leaves out the Find item.
        /// </summary>
        private bool allowSearch = true;
        /// <summary>
        /// These static fields hold the single removed view and its control between
        /// RemoveViewFromControl and RestoreViewInControl. Every instance shares them, so only one
        /// view can be detached at a time.
        /// </summary>
        private static GridControl gridControl = null;
        private static GridView gridView = null;
        
        /// <summary>
        /// The menu click handler attached here is detached in Dispose. Best fit considers at most
        /// 50 columns.
        /// </summary>
        public BaseCompareGridView() : base()
        {
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GridMenuItemClick += OnGridMenuItemClick;
            this.BestFitMaxColumnsCount = 50;
        }

        public bool AllowSearch
        {
            get { return allowSearch; }
            set { allowSearch = value; }
        }

        protected override string ViewName
        {
            get
            {
                return "BaseCompareGridView";
            }
        }

        /// <summary>
        /// Throws if an earlier removal was never restored. It remembers the view and its control,
        /// takes the view out of the control's ViewCollection, and clears the view's GridControl
        /// link.
        /// </summary>
        public static void RemoveViewFromControl(GridView view)
        {
            Guard.ArgumentNotNull(view, "view");

            if ((gridView != null) || (gridControl != null))
                throw new InvalidOperationException("The method 'RestoreViewInControl' was not called.");

            gridView = view;
            gridControl = gridView.GridControl;
            gridControl.ViewCollection.Remove(gridView);

            gridView.GridControl = null;
        }

        public static void RestoreViewInControl()
        {
            if ((gridControl == null) || (gridView == null))
                throw new InvalidOperationException("The method 'RemoveViewFromControl' was not called.");

            // The finally block clears both fields even if Add throws, so a new
            // RemoveViewFromControl call is possible afterwards.
            try
            {
                gridControl.ViewCollection.Add(gridView);
            }
            finally
            {
                gridView = null;
                gridControl = null;
            }
        }

        public override void UpdateCheckStates(GridColumn checkColumn)
        {
            // Nothing happens while disposing or when the view has no rows. Columns without a
            // registered check controller are ignored.
            if (isDisposing || RowCount == 0)
                return;
            
            BaseCheckController ctrl1 = null;
            if (!CheckColumns.TryGetValue(checkColumn, out ctrl1))
                return;

            // The controller is reset before the Selection check, so with no selection storage the
            // header stays in its reset state.
            ctrl1.Reset();
            
            if (Selection == null)
                return;

            ctrl1.TotalCount = Selection.TotalCount;
            ctrl1.CheckedCount = Selection.IncludedCount;
            ctrl1.UncheckedCount = Selection.ExcludedCount;

            ctrl1.UpdateState();
        }

        /// <summary>
        /// A CachedDataSource supplies its RecordsSelection. A VirtualDataSource is used directly,
        /// and the "as" cast yields null if it does not implement ISyncRecordsStorage. Any other
        /// source gives null, which turns off check handling.
        /// </summary>
        protected ISyncRecordsStorage Selection
        {
            get 
            {
                if (this.DataSource is CachedDataSource)
                {
                    return (this.DataSource as CachedDataSource).RecordsSelection;
                }
                else if (this.DataSource is VirtualDataSource)
                {
                    return this.DataSource as ISyncRecordsStorage;
                }
                return null;
            }
        }

        protected override void OnCheckControllerToggle(BaseCheckController activeCheck)
        {
            if (activeCheck != null)
            {
                if (Selection == null)
                    return;

                // The direct cast throws InvalidCastException if a different controller type is
                // passed. Disabled header checks ignore clicks.
                HeaderCheckController checkController = (HeaderCheckController)activeCheck;
                if (checkController.ObjectState == DevExpress.Utils.Drawing.ObjectState.Disabled)
                    return;

                CheckState state = checkController.State;
                // Checked and Indeterminate both go to Unchecked, and Unchecked goes to Checked. A
                // mixed header therefore clears every record on the first click.
                checkController.State = (state == CheckState.Checked || state == CheckState.Indeterminate ? CheckState.Unchecked : CheckState.Checked);
                
                if (checkController.State == CheckState.Checked)
                {
                    this.Selection.AllIncluded = true;
                }
                else if (checkController.State == CheckState.Unchecked)
                {
                    this.Selection.AllExcluded = true;
                }

                // After the whole-set change, counts are recomputed from the selection, the header
                // is redrawn, the rows are refreshed, and the group toggle is raised with the new
                // state.
                this.UpdateCheckStates(activeCheck.Column);

                activeCheck.UpdateState();
                this.RefreshData();
                base.OnGroupCheckToggled(activeCheck.Column, checkController.State == CheckState.Checked);
            }
        }

        protected override void SetCellCheckState(GridColumn column, int rowHandle, CheckState state, DevExpress.XtraEditors.CheckEdit checkEdit)
        {
            if (this.Selection == null)
                return;
            
            // The row handle is translated to the list-source index, because the selection storage
            // is keyed by source record, not by visible position.
            Int32 listingIndex = this.DataController.GetListSourceRowIndex(rowHandle);
            bool isChecked = false;
            // The storage changes only when the requested state differs from the current one.
            // Checking a row that is already included does nothing and raises no CheckChanged.
            if (state == CheckState.Checked && this.Selection.IsRecordExcluded(listingIndex))
            {
                this.Selection.IncludeRecord(listingIndex);
                isChecked = true;
            }
            else if (state == CheckState.Unchecked && !this.Selection.IsRecordExcluded(listingIndex))
            {
                this.Selection.ExcludeRecord(listingIndex);
                isChecked = true;
            }

            if (isChecked)
            {
                base.OnCheckChanged(new CheckChangedEventArgs(column, rowHandle, listingIndex, state));
            }
        }

        protected override BaseGridController CreateDataController()
        {
            BaseGridController controller = base.CreateDataController();
            // EXPLANATION: DataController is forced to not allocate memory for rows outside of current screen
            if (controller is CurrencyDataController)
                controller = new BaseDataController();
            return controller;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler attached in the constructor.
                this.GridMenuItemClick -= OnGridMenuItemClick;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns false when the grid supplies no menu. Otherwise the menu may be replaced by
        /// CreateMenu, then pruned by HideInvalidItems, before the base shows it.
        /// </summary>
        protected override bool DoShowGridMenu(GridMenuEventArgs e)
        {
            DevExpress.XtraGrid.Menu.GridViewMenu menu = e.Menu;
            if (menu == null)
                return false;

            menu = CreateMenu(e, menu);

            HideInvalidItems(e, menu);

            e.Menu = menu;

            return base.DoShowGridMenu(e);
        }

        /// <summary>
        /// Looks the command up in the "DocumentCompare" context and refreshes its state before it
        /// is read. Returns null when no such command exists.
        /// </summary>
        protected Shell.ICommand FindAndUpdateCommand(string commandName)
        {
            Shell.ICommand command = Shell.ServiceManager.Commands.FindCommand(commandName, "DocumentCompare");
            if (command != null)
                Shell.ServiceManager.Commands.UpdateCommand(command, null);
            return command;
        }

        /// <summary>
        /// Adds a "lock key columns" check item at the end and a viewer item that starts a new
        /// group. That item is captioned for a diff when CanViewDiff allows one. A Find item is
        /// added only when searching is allowed and the shell is Visual Studio. A
        /// column-customization item is placed first.
        /// </summary>
        protected virtual void AddGridViewRowsMenuItems(DevExpress.XtraGrid.Menu.GridViewMenu menu, GridHitInfo hitInfo)
        {
            string columnText = Devart.SytaTor.CompareSR.ViewDataInDataViewer;
            if (CanViewDiff(hitInfo.Column))
                columnText = Devart.SytaTor.CompareSR.ViewDiff;

            Shell.ICommand cmdLockColumn = FindAndUpdateCommand("LockKeyColumns");
            DevExpress.Utils.Menu.DXMenuCheckItem lockColumnItem = new DevExpress.Utils.Menu.DXMenuCheckItem(cmdLockColumn.Text);
            lockColumnItem.Checked = cmdLockColumn.Checked;
            lockColumnItem.Image = Shell.ServiceManager.Images.GetImage(cmdLockColumn.ImageId);
            lockColumnItem.Tag = cmdLockColumn;
            lockColumnItem.Click += new EventHandler(lockColumnItem_Click);

            // Inserting at Count appends the item to the end of the menu.
            int insertIndex = menu.Items.Count;
            menu.Items.Insert(insertIndex, lockColumnItem);

            DevExpress.Utils.Menu.DXMenuItem columnMenu = new DevExpress.Utils.Menu.DXMenuItem(columnText);
            columnMenu.Image = Shell.ServiceManager.Images.GetImage(911); // see list of images (from images registry)
            columnMenu.BeginGroup = true;
            columnMenu.Click += new EventHandler(ViewDataInDataViewer);
            menu.Items.Add(columnMenu);

            if (this.AllowSearch && Shell.ServiceManager.Shell.IdeType == Shell.IdeType.VisualStudio)
            {
                DevExpress.Utils.Menu.DXMenuItem findCmd = new DevExpress.Utils.Menu.DXMenuItem(SR.FindCmdText);
                findCmd.Image = Shell.ServiceManager.Images.GetImage(11);
                findCmd.Click += OnFindCmdClicked;
                menu.Items.Add(findCmd);
            }

            // The variable now holds the visible-columns command, which supplies only the
            // customization item's image.
            cmdLockColumn = FindAndUpdateCommand("DataCompareResultVisibleColumns");

            DevExpress.Utils.Menu.DXMenuItem columnsCustomization = new DevExpress.Utils.Menu.DXMenuItem();
            columnsCustomization.Image = Shell.ServiceManager.Images.GetImage(cmdLockColumn.ImageId);
            // This GridStringId tag makes HideInvalidItems keep the item. The untagged items added
            // above are never examined by it.
            columnsCustomization.Tag = DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization;
            columnsCustomization.Click += new EventHandler(ColumnCustomization);
            menu.Items.Insert(0, columnsCustomization);
        }

        #region Private Methods 

        private DevExpress.XtraGrid.Menu.GridViewMenu CreateMenu(GridMenuEventArgs e, DevExpress.XtraGrid.Menu.GridViewMenu menu)
        {
            // A row menu is replaced by a native column menu for the clicked column, with the row
            // items added. A column menu gets a customization item at the top. Other menu types,
            // and row menus whose hit info is null, are returned unchanged.
            if (e.MenuType == GridMenuType.Row)
            {
                GridHitInfo info = CalcHitInfo(e.Point);
                if (info != null)
                {
                    menu = new DevExpress.XtraGrid.Menu.GridViewColumnMenu(this); // create native grid specific menu
                    menu.Init(info.Column);

                    AddGridViewRowsMenuItems(menu, info);
                }
            }
            else if (e.MenuType == GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItem item1 = new DevExpress.Utils.Menu.DXMenuItem();
                item1.Image = DevExpress.XtraGrid.Menu.GridMenuImages.Column.Images[5];
                item1.BeginGroup = false;
                item1.Click += new EventHandler(ColumnCustomization);
                item1.Tag = DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization;
                menu.Items.Insert(0, item1);
            }
            return menu;
        }

        /// <summary>
        /// Only items tagged with a GridStringId are inspected. Column customization and best fit
        /// are kept, and show-search-panel is kept but may be disabled. Every other tagged item is
        /// removed.
        /// </summary>
        private void HideInvalidItems(GridMenuEventArgs e, DevExpress.XtraGrid.Menu.GridViewMenu menu)
        {
            for (int i = 0; i < menu.Items.Count; i++)
            {
                if (menu.Items[i].Tag is DevExpress.XtraGrid.Localization.GridStringId)
                {
                    DevExpress.XtraGrid.Localization.GridStringId id = (DevExpress.XtraGrid.Localization.GridStringId)menu.Items[i].Tag;
                    switch (id)
                    {
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization:
                            break;
                        case DevExpress.XtraGrid.Localization.GridStringId.GroupPanelMenuShowSearchPanel:
                            // Disabled for a column captioned "stub" or holding byte[]; enabled
                            // when no column was hit.
                            menu.Items[i].Enabled = e.HitInfo.Column == null || CanShowSearPanel(e.HitInfo.Column);
                            break;
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit:
                            // In this case the tag is MenuColumnBestFit, so the comparison gives
                            // false and BeginGroup is set to false.
                            menu.Items[i].BeginGroup = (DevExpress.XtraGrid.Localization.GridStringId)(menu.Items[i].Tag) == DevExpress.XtraGrid.Localization.GridStringId.GroupPanelMenuShowSearchPanel;
                            break;
                        default:
                            // The index steps back so the item that shifts into this slot is still
                            // checked.
                            menu.Items.RemoveAt(i--);
                            break;
                    }
                }
            }
        }

        #endregion

        #region Events OnCompareGridMenuItemClick

        /// <summary>
        /// The best-fit limits are set before base population so they take effect.
        /// SetColumnCaptions runs last, so for cached sources it overrides the field-name captions
        /// set by UpdateColumnsProperties.
        /// </summary>
        protected override void OnPopulateColumns()
        {
            // EXPLANATION: Best fit columns should be called only for 10 first rows of a table
            BestFitMaxRowCount = 10;
            EnableBestFitColumns = true;
            base.OnPopulateColumns();
            UpdateColumnsProperties();
            // Refocuses the row that is current in the data controller once columns are rebuilt.
            FocusedRowHandle = DataController.CurrentControllerRow;

            SetColumnCaptions();
        }


        /// <summary>
        /// Descriptors are matched to columns by position: the first descriptor goes to Columns[0],
        /// and so on. Only CachedDataSource gets these two-line captions.
        /// </summary>
        private void SetColumnCaptions()
        {
            int i = 0;
            if (this.DataSource is CachedDataSource)
            {
                foreach (CachedPropertyDescriptor propertyDescriptor in (this.DataSource as CachedDataSource).GetItemProperties(null))
                {
                    this.Columns[i++].Caption = string.Format(CaptionFormat, propertyDescriptor.Name, propertyDescriptor.OriginalColumnDataTypeName);
                }
            }
        }

        protected override void OnColumnWidthChanged(GridColumn column)
        {
            // A manual width change turns automatic best fit off, so later passes do not undo the
            // user's width.
            EnableBestFitColumns = false;
            base.OnColumnWidthChanged(column);
        }

        /// <summary>
        /// The default false keeps the "view data" caption; derived views override it to offer a
        /// diff.
        /// </summary>
        protected virtual bool CanViewDiff(GridColumn column)
        {
            return false;
        }

        /// <summary>
        /// Hides the LOB editor icon in every column. A caption that is non-empty and differs from
        /// the field name is reset to the field name.
        /// </summary>
        private void UpdateColumnsProperties() // correction LOB visibility due to enough to display in datagrid
        {
            if (this.GridControl == null)
                return;

            for (int i = 0; i < Columns.Count; i++)
            {
                GridColumn col = Columns[i];

                IRepositoryItemLobEdit lobEditor = col.ColumnEdit as IRepositoryItemLobEdit;
                if (lobEditor != null && lobEditor.DisplayIcon)
                    lobEditor.DisplayIcon = false;

                IDataColumnInfo colInfo = col as IDataColumnInfo;
                if (colInfo != null && !String.IsNullOrEmpty(colInfo.Caption) && colInfo.Caption != colInfo.FieldName)
                    col.Caption = colInfo.FieldName;
            }
        }

        /// <summary>
        /// False for a column captioned "stub" or of type byte[], which HideInvalidItems uses to
        /// disable the search-panel item.
        /// </summary>
        private bool CanShowSearPanel(GridColumn column)
        {
            return column.Caption != "stub" && column.ColumnType != typeof(byte[]);
        }

        /// <summary>
        /// Runs the shell's standard Find command, passing this view as the argument.
        /// </summary>
        private void OnFindCmdClicked(object sender, EventArgs e)
        {
            Shell.ICommand cmd = Shell.ServiceManager.Commands.FindCommand("Find", "Standard");
            Shell.ServiceManager.Commands.InvokeCommand(cmd, this);
        }

        /// <summary>
        /// Shows the data viewer and unsubscribes from the clicked item, so that item runs this
        /// handler once.
        /// </summary>
        private void ViewDataInDataViewer(object sender, EventArgs e)
        {
            IDataViewService dvs = Shell.ServiceManager.GetService<IDataViewService>();
            dvs.ShowDataViewer();

            (sender as DevExpress.Utils.Menu.DXMenuItem).Click -= ViewDataInDataViewer;
        }

        private void ColumnCustomization(object sender, EventArgs e)
        {
            ColumnsCustomization();
        }
        
        /// <summary>
        /// Runs the shell command stored in the item's Tag by AddGridViewRowsMenuItems.
        /// </summary>
        private void lockColumnItem_Click(object sender, EventArgs e)
        {
            Shell.ICommand cmd = (Shell.ICommand)((sender as DevExpress.Utils.Menu.DXMenuCheckItem).Tag);
            Shell.ServiceManager.Commands.InvokeCommand(cmd, null);
        }

        private void OnGridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            if (e.DXMenuItem.Tag is DevExpress.XtraGrid.Localization.GridStringId &&
               (DevExpress.XtraGrid.Localization.GridStringId)e.DXMenuItem.Tag == DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit)
            {
                // Replaces the 10-row limit set in OnPopulateColumns with -1, which the grid
                // treats as no row limit, so a best fit chosen from the menu measures all rows.
                BestFitMaxRowCount = -1;
            }
        }

        #endregion
    }
}
