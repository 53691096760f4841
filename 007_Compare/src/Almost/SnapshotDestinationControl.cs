/*
 * Lets the user pick a snapshot file as a compare destination, shows the snapshot's server,
 * version, database, creation date and category, and remembers recently used paths in a
 * registry-backed list of at most 10. Selecting a list item, typing a path, browsing or creating a
 * new snapshot all end by changing the combo's EditValue, which drives UpdateSnapshotInformation
 * either at once (list selection) or after a 500 ms pause in typing. That method opens a
 * SnapshotMetadataProvider, fills the labels, updates the recent list and raises
 * BindablePropertyChanged. Callers read and write the chosen path through GetProperty and
 * SetProperty under DestinationProperty.ConnectionReadOnly.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Snapshot;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.UI.XtraEditors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Devart.SytaTor.Controls
{
    public class SnapshotDestinationControl : Shell.Controls.ScalableControl, IDestination, IBindablePropertyProvider<DestinationProperty>
    {
        /// <summary>
        /// Used to resolve the metadata provider, export dialog, database provider and category
        /// provider.
        /// </summary>
        private readonly Devart.Shell.IIocContainer container;
        /// <summary>
        /// Set true only after a snapshot opens without error; cleared when the file is invalid or
        /// the text is not a list item.
        /// </summary>
        private bool isValid;
        private readonly Shell.Common.MruList snapMruList;
        private SnapshotMetadataProvider snapshotMetadataProvider;
        private bool persistent = false;
        private bool visible = false;
        /// <summary>
        /// Last value read from the combo by UpdateSnapshotInformation; this is what GetProperty,
        /// Equals and NeedChangeProvider compare against.
        /// </summary>
        private string snapshotPath;
        /// <summary>
        /// Set on CloseUp and cleared on Closed and at the end of each EditValueChanged; its value
        /// is passed as firstTime, so an invalid file picked while it is set is pruned from the
        /// lists.
        /// </summary>
        private bool isPopupOpened;
        /// <summary>
        /// Info of the last loaded snapshot, or null after a failure; protected so subclasses can
        /// use it.
        /// </summary>
        protected Snapshot.ISnapshotInfo snapshotInfo;

        public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

        public SnapshotDestinationControl(Shell.IIocContainer container)
        {
            // The designer must build the labels before they are localized or reset to the
            // not-available text below.
            this.InitializeComponent();
            this.localizeComponent();
            this.container = container;
            DoubleBuffered = true;
            this.snapMruList = new Shell.Common.MruList() { ItemName = "Snapshot", MaxCount = 10 };
            this.SetEmptySnapshotInfo(null);
            this.initializeSnapshotsDropDown();
        }

        /// <summary>
        /// The parameterless form reports ConnectionReadOnly, the property that carries the
        /// snapshot path.
        /// </summary>
        protected internal virtual void OnPropertyChanged()
        {
            this.OnPropertyChanged(DestinationProperty.ConnectionReadOnly);
        }

        protected internal virtual void OnPropertyChanged(DestinationProperty property)
        {
            this.BindablePropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(property));
        }

        /// <summary>
        /// Virtual so a subclass can change what the database label shows; the base shows the
        /// snapshot's database name.
        /// </summary>
        protected virtual string GetDatabaseFieldContent(Snapshot.ISnapshotInfo si)
        {
            return si.DatabaseName;
        }

        protected override void OnVisualStyleChanged(Shell.IVisualStyleService styleService)
        {
            base.OnVisualStyleChanged(styleService);
            // Keeps the database label's background matched to the form color of the current skin.
            this.lbDatabaseName.BackColor = styleService.GetColor(Shell.SkinColors.Form);
        }

        private void btBrowse_onClick()
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = String.Format(Devart.SytaTor.CompareSR.SchemaSnapshotFiles, ".snap");
            dialog.FilterIndex = 1;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            // On cancel the current path is written back, so the combo keeps its value.
            this.cbSnapshots.EditValue = dialog.ShowDialog() == DialogResult.OK
                ? dialog.FileName
                : this.snapshotPath;
        }

        private void clearSnapshotsDropDown()
        {
            this.cbSnapshots.Properties.Items.Clear();
        }

        /// <summary>
        /// Clears first because loadRecentSnapshots only appends missing items and never removes
        /// any.
        /// </summary>
        private void initializeSnapshotsDropDown()
        {
            this.clearSnapshotsDropDown();
            this.loadRecentSnapshots();
        }

        private void loadRecentSnapshots()
        {
            // CreateSubKey opens the MRU key under the current user, creating it if absent.
            Microsoft.Win32.RegistryKey baseKeyCurrentUser = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ServiceManager.Shell.GetRegistryRoot() + "MRU Lists\\");
            if (baseKeyCurrentUser != null)
            {
                this.snapMruList.LoadFromRegistry(baseKeyCurrentUser, "Recent Snapshots");
                if (this.snapMruList.ItemList.Count > 0)
                {
                    // Duplicate paths are skipped so each path appears once in the drop-down.
                    foreach (string item in this.snapMruList.ItemList)
                        if (!this.cbSnapshots.Properties.Items.Contains(item))
                            this.cbSnapshots.Properties.Items.Add(item);
                }
                baseKeyCurrentUser.Close();
            }
        }

        private void newSnapshot_onClick()
        {
            var dialog = container.Resolve<IDataSourceExportForm>();
            dialog.CloseAfterCreate = true;
            var connection = Shell.ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(container.Resolve<IDatabaseProvider>().Guid);

            // No database is preselected when the server information is missing or the default
            // connection's database is a system database.
            var dbName = connection?.ConnectionSupport?.ServerInformation == null
                            || (bool)connection.ConnectionSupport.ServerInformation.GetProperty("IsSystemDatabase", new object[] { connection.ConnectionSupport.Database })
                         ? null
                         : connection.ConnectionSupport.Database;

            dialog.InitFromDb(connection, dbName, StorageTypes.Database);

            using (dialog)
            {
                if (((Shell.IDialog)dialog).ShowDialog() == DialogResult.OK)
                {
                    // Assigning a new path triggers EditValueChanged and loads it; if the path is
                    // unchanged nothing would fire, so the SourcePath change is raised directly.
                    if ((string)this.cbSnapshots.EditValue != ((Compare.IDataSourceExportForm)dialog).DestinationPath)
                    {
                        this.cbSnapshots.EditValue = ((Compare.IDataSourceExportForm)dialog).DestinationPath;
                    }
                    else
                    {
                        this.OnPropertyChanged(DestinationProperty.SourcePath);
                    }
                }
            }
        }

        /// <summary>
        /// Stop then Start restarts the 500 ms countdown, so each edit postpones loading until
        /// typing pauses.
        /// </summary>
        private void delayTimer_tick()
        {
            this.delayTimer.Stop();
            this.delayTimer.Start();
        }

        private void saveRecentSnapshots()
        {
            Microsoft.Win32.RegistryKey baseKeyCurrentUser = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ServiceManager.Shell.GetRegistryRoot() + "MRU Lists\\");
            if (baseKeyCurrentUser != null)
            {
                this.snapMruList.SaveToRegistry(baseKeyCurrentUser, "Recent Snapshots");
                baseKeyCurrentUser.Close();
            }
        }

        private void delayTimer_stop()
        {
            this.delayTimer.Stop();
        }

        /// <summary>
        /// An empty id hides the category row; if the category service is absent or the category is
        /// not found, the row is left as it was.
        /// </summary>
        private void UpdateSnapshotCategory(Guid categoryId)
        {
            if (categoryId == Guid.Empty)
            {
                this.lbCategory.Visible = this.lbCategoryName.Visible = false;
                return;
            }

            var categoryService = ServiceManager.TryGetService<Shell.ICategoryService>();
            if (categoryService != null)
            {
                var category = container.Resolve<Shell.ICategoryProvider>().GetCategory(categoryId);
                if (category == null)
                {
                    return;
                }

                this.lbCategory.Visible = lbCategoryName.Visible = true;
                var imageProvider = categoryService.GetCategoryImageProviderByCategory(category.Id);

                lbCategoryName.Text = category.Name;
                lbCategoryName.Appearance.Image = imageProvider.GetImage(category);
                lbCategoryName.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                lbCategoryName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            }
        }

        /// <summary>
        /// Despite the name it also fills the labels: a null argument resets them to the
        /// not-available text, a non-null one shows its values.
        /// </summary>
        private void SetEmptySnapshotInfo(ISnapshotInfo si)
        {
            this.snapshotInfo = si;
            if (si == null)
            {
                this.lbDatabaseName.Text = CompareSR.NotAvailable;
                this.lbCreatedDate.Text = CompareSR.NotAvailable;
                this.lbServerName.Text = CompareSR.NotAvailable;
                this.lbServerVersionText.Text = CompareSR.NotAvailable;
                this.lbCategoryName.Text = CompareSR.NotAvailable;
                return;
            }

            this.lbDatabaseName.Text = this.GetDatabaseFieldContent(si);
            this.lbCreatedDate.Text = si.Date.ToString();
            this.lbServerName.Text = si.ServerName;
            this.lbServerVersionText.Text = si.ServerVersion;
            // Only the non-null path updates category visibility; the null path keeps the row's
            // visibility and only resets its text.
            UpdateSnapshotCategory(si.CategoryId);
        }

        /// <summary>
        /// Reads the path from the combo, opens it and refreshes the labels and recent list;
        /// firstTime controls whether a bad file is pruned and throwException whether other errors
        /// reach the caller.
        /// </summary>
        private void UpdateSnapshotInformation(bool firstTime, bool throwException)
        {
            this.snapshotPath = this.cbSnapshots.EditValue as string;
            // An empty path returns early, so no property change is raised and isValid keeps its
            // previous value.
            if (String.IsNullOrEmpty(this.snapshotPath))
            {
                Tracer.WriteInfoLine("LoadSnapshot: snapshotPath empty or file not exists");
                return;
            }

            Tracer.WriteInfoLine("UpdateSnapshotInformation: snapshotPath = {0}", this.snapshotPath);

            try
            {
                this.snapshotMetadataProvider = container.Resolve<SnapshotMetadataProvider>(container, this.snapshotPath);

                this.snapshotMetadataProvider.Open();

                // New paths go to the top of the drop-down so the latest choice is listed first.
                if (!this.cbSnapshots.Properties.Items.Contains(this.snapshotPath))
                {
                    this.cbSnapshots.Properties.Items.Insert(0, this.snapshotPath);
                }

                // The recent list is written to the registry only when a path is newly added.
                if (!this.snapMruList.ItemList.Contains(this.snapshotPath))
                {
                    this.snapMruList.AddItem(this.snapshotPath);
                    this.saveRecentSnapshots();
                }

                this.SetEmptySnapshotInfo(this.snapshotMetadataProvider.SnapshotInfo);
                this.isValid = true;
            }
            catch (Exception exc)
            {
                // Invalid-snapshot errors are recognized whether thrown directly or wrapped one
                // level deep.
                if (exc is Snapshot.InvalidSnapshotException
                    || exc.InnerException != null && exc.InnerException is Snapshot.InvalidSnapshotException)
                {
                    this.isValid = false;
                    string exceptionMessage = exc.InnerException != null && exc.InnerException is Snapshot.InvalidSnapshotException
                            ? exc.InnerException.Message
                            : exc.Message;

                    ServiceManager.Messages.ShowError(null, Devart.SytaTor.SR.InvalidSnapshotFile, this.snapshotPath, exceptionMessage);
                    this.SetEmptySnapshotInfo(null);

                    if (firstTime)
                    {
                        // The index is read before removal so the selection can fall back to a
                        // nearby item.
                        int index = this.cbSnapshots.SelectedIndex;
                        int i = this.cbSnapshots.Properties.Items.IndexOf(snapshotPath);
                        if (i >= 0)
                            this.cbSnapshots.Properties.Items.RemoveAt(i);

                        this.snapMruList.RemoveItem(this.snapshotPath);
                        this.saveRecentSnapshots();

                        if (this.cbSnapshots.Properties.Items.Count > 0)
                        {
                            // The old index is clamped, e.g. index 3 with 3 items left becomes 0;
                            // the return skips the change notification raised at the end.
                            if (index < 0 || index >= this.cbSnapshots.Properties.Items.Count)
                                index = 0;

                            this.cbSnapshots.SelectedIndex = index;
                            return;
                        }
                        else
                        {
                            // With no items left the combo is emptied instead.
                            this.cbSnapshots.EditValue = String.Empty;
                        }
                    }
                }
                else if (throwException)
                {
                    // A wrapped MessageException is thrown alone so its message reaches the
                    // caller; other errors keep their original stack.
                    Exception inner = exc.InnerException;
                    if (inner is Shell.MessageException)
                        throw inner;
                    else
                        throw;
                }
            }

            // Reached after success, after an invalid file that was not pruned, after emptying the
            // combo, and after other errors that were not rethrown.
            this.OnPropertyChanged();
        }

        public bool IsValid => this.isValid;

        public bool CanCopy
        {
            get { return true; }
        }

        public bool IsBusy => false;

        public StorageTypes Type => StorageTypes.Snapshot;

        /// <summary>
        /// Only the path, new-snapshot button visibility and browse-button visibility are reported
        /// as supported.
        /// </summary>
        public virtual bool IsPropertySupported(DestinationProperty property)
        {
            return new[]
                        {
                            DestinationProperty.ConnectionReadOnly,
                            DestinationProperty.IsVisible,
                            DestinationProperty.AllowFolderSelection
                        }.Contains(property);
        }

        /// <summary>
        /// ServerVersion is read from snapshotInfo as set by SetEmptySnapshotInfo; unknown
        /// properties throw NotSupportedException.
        /// </summary>
        public virtual object GetProperty(DestinationProperty property)
        {
            switch (property)
            {
                case DestinationProperty.ConnectionReadOnly:
                    return this.snapshotPath;
                case DestinationProperty.IsVisible:
                    return this.visible;
                case DestinationProperty.AllowFolderSelection:
                    return this.persistent;
                case DestinationProperty.ServerVersion:
                    return this.snapshotInfo.ServerVersion;
                default:
                    throw new NotSupportedException();
            }
        }

        public void SetProperty(DestinationProperty property, object value)
        {
            switch (property)
            {
                // The drop-down is cleared first; with a non-empty path the recent list is
                // reloaded and the path set, which loads it through EditValueChanged.
                case DestinationProperty.ConnectionReadOnly:
                    clearSnapshotsDropDown();
                    var path = value as string;
                    if (!String.IsNullOrEmpty(path))
                    {
                        this.loadRecentSnapshots();
                        this.cbSnapshots.EditValue = path;
                        OnPropertyChanged();
                    }
                    break;

                case DestinationProperty.IsVisible:
                    this.visible = (bool)value;
                    // Button 1 is the Plus (new snapshot) button, in the order Combo, Plus,
                    // Ellipsis set in InitializeComponent.
                    this.cbSnapshots.Properties.Buttons[1].Visible = this.visible;
                    break;
                case DestinationProperty.AllowFolderSelection:
                    this.persistent = (bool)value;
                    // Button 2 is the Ellipsis (browse) button; when it shows, the empty combo
                    // also shows a prompt to click it.
                    this.cbSnapshots.Properties.Buttons[2].Visible = this.persistent;
                    this.cbSnapshots.Properties.NullValuePrompt = persistent ? Devart.SytaTor.SR.ClickEllipsisToSelectFile : null;
                    this.cbSnapshots.Properties.NullValuePromptShowForEmptyValue = true;
                    break;
                default:
                    throw new ArgumentException(string.Format("Property not supported: {0}", property));
            }
        }

        public void UpdateProperty(DestinationProperty property)
        {
        }

        /// <summary>
        /// A new provider is needed when there is none, it is not a snapshot provider, or it points
        /// to a different snapshot path.
        /// </summary>
        public bool NeedChangeProvider(IMetadataProvider provider)
        {
            return provider == null ||
                provider.Type != StorageTypes.Snapshot ||
                ((SnapshotMetadataProvider)provider).SnapshotPath != snapshotPath;
        }

        /// <summary>
        /// Compares paths by ordinal string equality; two null paths count as equal.
        /// </summary>
        public bool Equals(IDestination target)
        {
            return
                string.Equals(snapshotPath, ((IBindablePropertyProvider<DestinationProperty>)target).GetProperty(DestinationProperty.ConnectionReadOnly) as string);
        }

        public void CopyFrom(IDestination source)
        {
            // Goes through SetProperty, so copying also reloads the recent list and loads the
            // source's snapshot.
            this.SetProperty(DestinationProperty.ConnectionReadOnly, ((IBindablePropertyProvider<DestinationProperty>)source).GetProperty(DestinationProperty.ConnectionReadOnly));
        }

        private void cbSnapshots_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            this.isPopupOpened = true;
        }

        private void cbSnapshots_PopupClosed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            this.isPopupOpened = false;
        }

        private void delayTimer_Tick(object sender, EventArgs e)
        {
            this.delayTimer_stop();
            // Called after typing pauses; firstTime and throwException are false, so bad typed
            // paths are not pruned and other errors are not thrown.
            this.UpdateSnapshotInformation(false, false);
        }

        private void cbSnapshots_EditValueChanged(object sender, EventArgs e)
        {
            // A list item loads at once and cancels any pending timer; free text marks the control
            // invalid and waits for the timer.
            if (this.cbSnapshots.SelectedIndex >= 0)
            {
                this.delayTimer_stop();
                this.UpdateSnapshotInformation(this.isPopupOpened, true);
            }
            else
            {
                this.isValid = false;
                this.delayTimer_tick();
                this.SetEmptySnapshotInfo(null);
            }

            this.isPopupOpened = false;
        }

        private void cbSnapshots_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Ellipsis opens a file dialog and Plus creates a new snapshot; the Combo button is
            // handled by the editor itself.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                this.btBrowse_onClick();
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                this.newSnapshot_onClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The timer belongs to components, so this also disposes it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lbSnapshot = new DevExpress.XtraEditors.LabelControl();
            this.cbSnapshots = new Shell.UI.XtraEditors.DComboBoxEdit();
            this.lbServer = new DevExpress.XtraEditors.LabelControl();
            this.lbServerName = new DevExpress.XtraEditors.LabelControl();
            this.lbServerVersion = new DevExpress.XtraEditors.LabelControl();
            this.lbServerVersionText = new DevExpress.XtraEditors.LabelControl();
            this.lbDatabase = new DevExpress.XtraEditors.LabelControl();
            this.lbDatabaseName = new DevExpress.XtraEditors.LabelControl();
            this.lbCreated = new DevExpress.XtraEditors.LabelControl();
            this.lbCreatedDate = new DevExpress.XtraEditors.LabelControl();
            this.lbCategory = new DevExpress.XtraEditors.LabelControl();
            this.lbCategoryName = new DevExpress.XtraEditors.LabelControl();
            this.lbSnapshotDetails = new DevExpress.XtraEditors.LabelControl();
            this.delayTimer = new System.Windows.Forms.Timer(this.components);
            this.tlpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSnapshots.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.AutoSize = true;
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.lbSnapshot, 0, 0);
            this.tlpLayout.Controls.Add(this.cbSnapshots, 0, 1);
            this.tlpLayout.Controls.Add(this.lbServer, 0, 4);
            this.tlpLayout.Controls.Add(this.lbServerName, 1, 4);
            this.tlpLayout.Controls.Add(this.lbServerVersion, 0, 5);
            this.tlpLayout.Controls.Add(this.lbServerVersionText, 1, 5);
            this.tlpLayout.Controls.Add(this.lbDatabase, 0, 6);
            this.tlpLayout.Controls.Add(this.lbDatabaseName, 1, 6);
            this.tlpLayout.Controls.Add(this.lbCreated, 0, 7);
            this.tlpLayout.Controls.Add(this.lbCreatedDate, 1, 7);
            this.tlpLayout.Controls.Add(this.lbCategory, 0, 8);
            this.tlpLayout.Controls.Add(this.lbCategoryName, 1, 8);
            this.tlpLayout.Controls.Add(this.lbSnapshotDetails, 0, 3);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 9;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.Size = new System.Drawing.Size(398, 294);
            this.tlpLayout.TabIndex = 0;
            // 
            // lbSnapshot
            // 
            this.lbSnapshot.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.tlpLayout.SetColumnSpan(this.lbSnapshot, 2);
            this.lbSnapshot.Location = new System.Drawing.Point(0, 0);
            this.lbSnapshot.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbSnapshot.Name = "lbSnapshot";
            this.lbSnapshot.Size = new System.Drawing.Size(49, 13);
            this.lbSnapshot.TabIndex = 0;
            this.lbSnapshot.Text = "S&napshot:";
            // 
            // cbSnapshots
            // 
            this.tlpLayout.SetColumnSpan(this.cbSnapshots, 2);
            this.cbSnapshots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSnapshots.Location = new System.Drawing.Point(0, 17);
            this.cbSnapshots.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.cbSnapshots.Name = "cbSnapshots";
            this.cbSnapshots.Properties.AutoComplete = false;
            this.cbSnapshots.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, CompareRes.SnapshotDestinationControl_btNew_Text),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, CompareRes.SnapshotDestinationControl_btBrowse_Text)});
            this.cbSnapshots.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbSnapshots_ButtonClick);
            this.cbSnapshots.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cbSnapshots.Size = new System.Drawing.Size(398, 20);
            this.cbSnapshots.TabIndex = 1;
            this.cbSnapshots.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.cbSnapshots_CloseUp);
            this.cbSnapshots.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.cbSnapshots_PopupClosed);
            this.cbSnapshots.EditValueChanged += new System.EventHandler(this.cbSnapshots_EditValueChanged);
            // 
            // lbServer
            // 
            this.lbServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbServer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbServer.Location = new System.Drawing.Point(8, 106);
            this.lbServer.Margin = new System.Windows.Forms.Padding(8, 0, 16, 8);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(36, 13);
            this.lbServer.TabIndex = 3;
            this.lbServer.Text = "Server:";
            // 
            // lbServerName
            // 
            this.lbServerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbServerName.AutoEllipsis = true;
            this.lbServerName.Location = new System.Drawing.Point(101, 106);
            this.lbServerName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 8);
            this.lbServerName.Name = "lbServerName";
            this.lbServerName.Size = new System.Drawing.Size(0, 13);
            this.lbServerName.TabIndex = 6;
            // 
            // lbServerVersion
            // 
            this.lbServerVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbServerVersion.Location = new System.Drawing.Point(8, 127);
            this.lbServerVersion.Margin = new System.Windows.Forms.Padding(8, 0, 16, 8);
            this.lbServerVersion.Name = "lbServerVersion";
            this.lbServerVersion.Size = new System.Drawing.Size(74, 13);
            this.lbServerVersion.TabIndex = 5;
            this.lbServerVersion.Text = "Server Version:";
            // 
            // lbServerVersionText
            // 
            this.lbServerVersionText.AutoEllipsis = true;
            this.lbServerVersionText.Location = new System.Drawing.Point(101, 127);
            this.lbServerVersionText.Margin = new System.Windows.Forms.Padding(3, 0, 0, 8);
            this.lbServerVersionText.Name = "lbServerVersionText";
            this.lbServerVersionText.Size = new System.Drawing.Size(0, 13);
            this.lbServerVersionText.TabIndex = 7;
            // 
            // lbDatabase
            // 
            this.lbDatabase.Location = new System.Drawing.Point(8, 148);
            this.lbDatabase.Margin = new System.Windows.Forms.Padding(8, 0, 16, 8);
            this.lbDatabase.Name = "lbDatabase";
            this.lbDatabase.Size = new System.Drawing.Size(50, 13);
            this.lbDatabase.TabIndex = 7;
            this.lbDatabase.Text = "Database:";
            // 
            // lbDatabaseName
            // 
            this.lbDatabaseName.AutoEllipsis = true;
            this.lbDatabaseName.Location = new System.Drawing.Point(101, 148);
            this.lbDatabaseName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 8);
            this.lbDatabaseName.Name = "lbDatabaseName";
            this.lbDatabaseName.Size = new System.Drawing.Size(0, 13);
            this.lbDatabaseName.TabIndex = 8;
            // 
            // lbCreated
            // 
            this.lbCreated.Location = new System.Drawing.Point(8, 169);
            this.lbCreated.Margin = new System.Windows.Forms.Padding(8, 0, 16, 8);
            this.lbCreated.Name = "lbCreated";
            this.lbCreated.Size = new System.Drawing.Size(43, 13);
            this.lbCreated.TabIndex = 9;
            this.lbCreated.Text = "Created:";
            // 
            // lbCreatedDate
            // 
            this.lbCreatedDate.AutoEllipsis = true;
            this.lbCreatedDate.Location = new System.Drawing.Point(101, 169);
            this.lbCreatedDate.Margin = new System.Windows.Forms.Padding(3, 0, 0, 8);
            this.lbCreatedDate.Name = "lbCreatedDate";
            this.lbCreatedDate.Size = new System.Drawing.Size(0, 13);
            this.lbCreatedDate.TabIndex = 10;
            // 
            // lbCategory
            // 
            this.lbCategory.Location = new System.Drawing.Point(8, 190);
            this.lbCategory.Margin = new System.Windows.Forms.Padding(8, 0, 16, 8);
            this.lbCategory.Name = "lbCategory";
            this.lbCategory.Size = new System.Drawing.Size(49, 13);
            this.lbCategory.TabIndex = 11;
            this.lbCategory.Text = "Category:";
            // 
            // lbCategoryName
            // 
            this.lbCategoryName.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbCategoryName.Appearance.Options.UseImageAlign = true;
            this.lbCategoryName.AutoEllipsis = true;
            this.lbCategoryName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.lbCategoryName.Location = new System.Drawing.Point(101, 190);
            this.lbCategoryName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 8);
            this.lbCategoryName.Name = "lbCategoryName";
            this.lbCategoryName.Size = new System.Drawing.Size(0, 13);
            this.lbCategoryName.TabIndex = 12;
            // 
            // lbSnapshotDetails
            // 
            this.lbSnapshotDetails.AllowHtmlString = true;
            this.lbSnapshotDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tlpLayout.SetColumnSpan(this.lbSnapshotDetails, 2);
            this.lbSnapshotDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSnapshotDetails.LineVisible = true;
            this.lbSnapshotDetails.Location = new System.Drawing.Point(0, 85);
            this.lbSnapshotDetails.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.lbSnapshotDetails.Name = "lbSnapshotDetails";
            this.lbSnapshotDetails.Size = new System.Drawing.Size(398, 13);
            this.lbSnapshotDetails.TabIndex = 3;
            this.lbSnapshotDetails.Text = "<b>Snapshot Details</b>";
            // 
            // delayTimer
            // 
            this.delayTimer.Interval = 500;
            this.delayTimer.Tick += new EventHandler(this.delayTimer_Tick);
            // 
            // SnapshotDestinationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.Controls.Add(this.tlpLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SnapshotDestinationControl";
            this.Size = new System.Drawing.Size(398, 294);
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSnapshots.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private DevExpress.XtraEditors.LabelControl lbSnapshot;
        private DevExpress.XtraEditors.LabelControl lbServer;
        private DevExpress.XtraEditors.LabelControl lbServerVersion;
        protected DevExpress.XtraEditors.LabelControl lbDatabase;
        private DevExpress.XtraEditors.LabelControl lbCreated;
        private DevExpress.XtraEditors.LabelControl lbSnapshotDetails;
        private DevExpress.XtraEditors.LabelControl lbServerName;
        private DevExpress.XtraEditors.LabelControl lbServerVersionText;
        private DevExpress.XtraEditors.LabelControl lbDatabaseName;
        private DevExpress.XtraEditors.LabelControl lbCreatedDate;
        /// <summary>
        /// Interval is 500 ms; restarted on each typed edit and stopped before loading.
        /// </summary>
        private System.Windows.Forms.Timer delayTimer;
        private Shell.UI.XtraEditors.DComboBoxEdit cbSnapshots;
        private DevExpress.XtraEditors.LabelControl lbCategory;
        private DevExpress.XtraEditors.LabelControl lbCategoryName;

        /// <summary>
        /// Replaces the designer's fixed label texts with resource strings; must run after
        /// InitializeComponent.
        /// </summary>
        private void localizeComponent()
        {
            this.lbSnapshot.Text = CompareRes.SnapshotDestinationControl_lbSnapshot_Text;
            this.lbServer.Text = CompareRes.SnapshotDestinationControl_lbServer_Text;
            this.lbDatabase.Text = CompareRes.SnapshotDestinationControl_lbDatabase_Text;
            this.lbCreated.Text = CompareRes.SnapshotDestinationControl_lbCreated_Text;
            this.lbServerVersion.Text = CompareRes.SnapshotDestinationControl_lbServerVersion_Text;
            this.lbCategory.Text = CompareRes.SnapshotDestinationControl_lbCategory_Text;
            this.lbSnapshotDetails.Text = CompareRes.SnapshotDestinationControl_lbSnapshotDetails_Text;
        }
    }
}
