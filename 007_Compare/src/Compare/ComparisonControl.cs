/*
 * Hosts a comparison between a source and a target metadata provider: it shows the result rows in
 * a grid above a details panel and drives comparison and synchronization runs. LoadFromXml
 * deserializes into a new comparison and then opens its connections asynchronously;
 * OpenConnectionAsyncDone finishes the load and may open the properties wizard. ComparisonStart
 * and DoSynchronize create a progress presenter, show the progress view and start the operation.
 * The operation's Done event reaches DoShowProgressBar, which hides the progress view and refills
 * the grid or runs post-synchronization steps. Commands go to the popup provider first and then to
 * the base tool window. Derived classes supply the grid view, details panel, serializer,
 * comparison and presenters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Devart.SytaTor;
using Devart.SytaTor.Compare.UI;
using Devart.SytaTor.Controls;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.UI;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Utils.Report;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.AsyncOperation;
using Devart.Shell.Common.Document;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.UI.Data;
using Devart.Shell.UI.Utils;
using Devart.Shell.UI.XtraEditors;
using Devart.Shell.UI.XtraGrid;

namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Base view for comparing different structures. 
    /// </summary>
    public abstract class ComparisonControl<TComparisonObject> :
        ToolWindowControl,
        ITextSearchProvider,
        IDocumentViewControl,
        IEmptyViewMessageProvider where TComparisonObject : class, IComparisonObject {

        public const string ValueAttribute = "Value";
        /// <summary>
        /// Tooltip controller for the grid; its GetActiveObjectInfo event is forwarded to the
        /// virtual GetToolTipInfo, so derived classes decide what tooltip each cell shows.
        /// </summary>
        private DToolTipController tooltipController;
        #region Fields
        /// <summary>
        /// Reset to false at the start of every comparison and synchronization run, then passed
        /// into and taken back from CompareUtils.ProcessError on each error, so a choice the user
        /// makes for one error carries over to later errors of the same run.
        /// </summary>
        private bool ignoreErrors;
        /// <summary>
        /// Set when a connection used by either provider is removed from the connection service.
        /// ResetRemovedConnections consumes it, either at once or after the running operation ends,
        /// and then clears it.
        /// </summary>
        private bool connectionRemoved;
        /// <summary>
        /// Debounces details updates: focus changes restart it, and its Tick stops it and calls
        /// UpdateDetails once.
        /// </summary>
        private Timer updateTimer;
        /// <summary>
        /// String IDs of the objects that were selected before a refresh. They are matched again
        /// after the grid is refilled and then cleared.
        /// </summary>
        private List<string> savedSelection;
        /// <summary>
        /// Splitter position remembered when the details panel is collapsed and restored when it is
        /// expanded. It holds 0 until the first collapse.
        /// </summary>
        private int separatedLayoutSavedSplitterPosition;
        /// <summary>
        /// Docked tool window that hosts panelDetails in the separate layout; null while the panel
        /// sits in the lower split panel.
        /// </summary>
        private IToolWindow sheetPage;
        /// <summary>
        /// Details panel that moves between the lower split panel and the docked sheet page; it
        /// forwards commands to this control.
        /// </summary>
        private OverridePanel panelDetails;
        /// <summary>
        /// Name of the ProgressControl added on the first ShowProgressBar(true); later calls find
        /// the control by this name and reuse it instead of adding another.
        /// </summary>
        private string progressControlName;
        /// <summary>
        /// Used to store presenter instance between raising progress view events.
        /// </summary>
        protected IComparisonProgressViewPresenter progressViewPresenter;
        /// <summary>
        /// Backing field of Comparison; assign through the property so that event handlers are
        /// attached and detached correctly.
        /// </summary>
        private DatabaseComparison<TComparisonObject> comparison;
        /// <summary>
        /// Backing field of Synchronization. DoSynchronize attaches the event handlers and
        /// Operation_Done detaches them when the run ends.
        /// </summary>
        private DatabaseSynchronization<TComparisonObject> synchronization;
        /// <summary>
        /// Created lazily by the PopupProvider property. The constructor's RegisterCommandHandlers
        /// already reads that property, so the field is set before ShowMainGridContextMenu reads it
        /// directly.
        /// </summary>
        private IPopupProvider popupProvider;
        /// <summary>
        /// Reentrance guard: it holds the command while the popup provider handles it, so a nested
        /// call for the same command skips the popup provider and goes straight to the base
        /// handler.
        /// </summary>
        private ICommand pendingCommand;
        private ComparisonControlTopPanel<TComparisonObject> panelTop;
        private IIocContainer container;
        /// <summary>
        /// Starts true; while it stays true, OpenConnectionAsyncDone opens the properties wizard
        /// after a loaded document's connections are open.
        /// </summary>
        private bool changePropertiesOnLoad;
        /// <summary>
        /// Set at the start of disposing; asynchronous callbacks check it so that they stop
        /// touching the view once it is being torn down.
        /// </summary>
        private bool needToClose;
        /// <summary>
        /// True from the start of LoadFromXml until the connections finish opening or the load
        /// fails; while it is set, the ChangeComparison command is disabled.
        /// </summary>
        private bool updating;
        /// <summary>
        /// True only while the properties wizard is open; QueryClose refuses to close the document
        /// during that time.
        /// </summary>
        protected bool isChangingProprties;
        /// <summary>
        /// Set when deserialization reports an unknown provider. After that LoadFromXml returns at
        /// once, ChangeComparison stays disabled and the empty view shows the unknown-provider
        /// message.
        /// </summary>
        protected bool isUnknownProvider;
        /// <summary>
        /// Object type editor for grid cells; its items are rebuilt from the comparison's supported
        /// object types whenever the comparison changes.
        /// </summary>
        protected RepositoryItemImageComboBox cbType;
        #endregion

        #region VS Generated stuff
        /// <summary>
        /// Owns the update timer, tooltip controller and cbType, and is disposed with them in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Utility data
        /// <summary>
        /// Guards swapping the comparison reference in the Comparison setter against tearing it
        /// down in Dispose, so the two never work on the same instance at once.
        /// </summary>
        private readonly object resultBuilderLocker = new object();
        /// <summary>
        /// Supported object types in the order the comparison lists them; OnCustomColumnSort orders
        /// ObjectType groups by position in this list instead of by name. The 6 is only the
        /// starting capacity.
        /// </summary>
        private List<string> allowedColumnTypeNamesSort = new List<string>(6);
        /// <summary>
        /// Data-source index of the row whose object was last pushed to the document; -1 means
        /// none. It is reset at each comparison start.
        /// </summary>
        private int updateStatusBarFocusedRow = -1;
        #endregion
        #region Controls        
        /// <summary>
        /// HTML-enabled label that shows empty-state text; its "restart" and "change" links are
        /// handled in refreshLabel_HyperlinkClick.
        /// </summary>
        private DLabelControl refreshLabel;
        private Shell.Controls.CheckColumnGridView mainView;
        protected System.Windows.Forms.PictureBox pbFilter;
        protected DevExpress.XtraEditors.SplitContainerControl splitContainer;
        /// <summary>
        /// Table bound to the grid. Code throughout reads each row's "Object" column as a
        /// comparison object.
        /// </summary>
        protected DataTable gridContent;
        protected Devart.SytaTor.DataEditor.XtraGrid.DataEditorGridControl grid;
        /// <summary>
        /// Handle of the wait overlay shown during document loading; ShowWaitCursor(false) closes
        /// it through this reference.
        /// </summary>
        private WaitOverlayControlHandle overlayHandle;

        /// <summary>
        /// Source/target toolbar at the top of the details panel; its height is the smallest size
        /// of the lower split panel and the collapsed splitter size.
        /// </summary>
        private SourceTargetPanelSmall detailsToolbar;
        #endregion
        #region Constructor/Destructor/Dispose override
        /// <summary>
        /// Creates ComparisonControl instance.
        /// </summary>
        protected ComparisonControl(IIocContainer container) {
            Tracer.WriteInfoLine("ComparisonControl. Create.");
            Container = container;

            // Must run first: it creates the grid, panels, timer and tooltip controller that the
            // following steps configure.
            InitializeComponent();

            panelDetails.BindingContext = new BindingContext();
            // CreateMainView calls the abstract MainViewType while the derived constructor body
            // has not yet run, so overrides must not depend on derived fields set in that
            // constructor.
            mainView = CreateMainView();

            // Reads SourceTargetDetailPanelType at the same early stage, adds the panel to
            // panelDetails and keeps it for the size settings below.
            detailsToolbar = CreateSourceTargetPanel();

            // Default debounce of 50 ms between a focus change and the details update.
            UpdateTimerInterval = 50;
            components.Add(updateTimer);
            components.Add(tooltipController);

            // Besides registering handlers, this creates the popup provider through the
            // PopupProvider property, so CreatePopupProvider is also called during construction.
            RegisterCommandHandlers();

            // The handler lets a removed connection cancel a running operation or drop the
            // affected provider; Dispose removes the subscription again.
            IDataConnectionService connectionService = ServiceManager.GetService<IDataConnectionService>();
            if (connectionService != null)
            {
                connectionService.ConnectionRemoved += new EventHandler<Devart.SytaTor.ConnectionEventArgs>(ConnectionService_ConnectionRemoved);
            }
            // Creates the result table and binds it to the grid before any comparison can fill it.
            SetupGridContent();
            FilterControl.ApplyFilter += new EventHandler<Devart.Shell.Controls.ApplyFilterEventArgs>(FilterControl_ApplyFilter);
            this.changePropertiesOnLoad = true;
            this.updating = false;
            // Starts with the message hidden, the result area hidden and the filter icon disabled
            // until a comparison produces results.
            ShowEmptyControl(false, false);
            // Initial splitter height of 14 grid rows; with the 20-pixel row height set in
            // CreateMainView this is 280 pixels.
            splitContainer.SplitterPosition = mainView.RowHeight * 14;
            // Keeps the lower panel at least as tall as the details toolbar, so the toolbar stays
            // reachable even when squeezed.
            splitContainer.Panel2.MinSize = detailsToolbar.Height;
            isChangingProprties = false;
            // The grid asks this control for the text to show when no rows are visible; see
            // GetEmptyViewMessage.
            grid.EmptyViewMessageProvider = this;
        }

        /// <summary>
        /// Detailed progress events are dropped in the command-line IDE type; otherwise they go to
        /// the current presenter, which must already have been created by the operation's start
        /// method.
        /// </summary>
        private void ShowProgressViewNonMainThread(object sender, ComparisonProgressEventArgs e) {
            if (ServiceManager.Shell.IdeType == IdeType.CommandLine) return;
            progressViewPresenter.Progress(e);
        }

        /// <summary>
        /// Close all modal windows that can hide ComparisonControl when closing document.
        /// </summary>
        public void OnDocumentClosing() {
            if (sheetPage != null) {
                this.sheetPage.Close();
            }
        }

        protected override void Dispose(bool disposing) {
            
            // Only logs the dispose; Document can already be null if the view is detached.
            if (this.Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Dispose.", this.Document.Name);
            }

            if (disposing) {
                // Set first so that asynchronous completions that arrive during teardown see it
                // and return early.
                needToClose = true;
                var connectionService = ServiceManager.TryGetService<IDataConnectionService>();
                if (connectionService != null)
                {
                    connectionService.ConnectionRemoved -= new EventHandler<Devart.SytaTor.ConnectionEventArgs>(ConnectionService_ConnectionRemoved);
                }

                // Handlers are detached before Cancel, so completion or failure events caused by
                // the cancellation no longer reach this control.
                if (synchronization != null) {
                    synchronization.Done -= Operation_Done;
                    synchronization.Failed -= Operation_Failed;

                    synchronization.Progress -= Operation_Progress;
                    synchronization.Error -= Operation_Error;
                    synchronization.Output -= Operation_Output;
                    if (!synchronization.IsDone) {
                        synchronization.Cancel();
                    }
                    synchronization.Dispose();
                    synchronization = null;
                }

                // Tearing down the comparison is serialized with the Comparison setter through the
                // same lock.
                lock (resultBuilderLocker) {
                    if (comparison != null) {
                        comparison.Error -= new EventHandler<ComparisonErrorEventArgs>(Operation_Error);
                        comparison.Done -= Operation_Done;
                        comparison.Failed -= Operation_Failed;
                        comparison.Output -= Operation_Output;
                        comparison.Progress -= Operation_Progress;

                        if (comparison.IsRunning) {
                            comparison.Cancel();
                        }
                        if (comparison.ReportBuilder != null) {
                            comparison.ReportBuilder.Dispose();
                        }
                        comparison.Dispose();
                        comparison = null;
                    }
                }

                // Dropping the container reference releases the services resolved for this view;
                // later calls that use Container would fail.
                this.Container = null;

                if (mainView != null) {
                    UnsubscribeMainViewEvents();
                    mainView.Dispose();
                    mainView = null;
                }
                // The grid is unbound before disposal so that it lets go of gridContent before the
                // table itself is cleared and disposed below.
                if (grid != null) {
                    grid.DataSource = null;
                    grid.Dispose();
                    grid = null;
                }
                if (components != null) {
                    components.Dispose();
                    components = null;
                }
                if (gridContent != null) {
                    gridContent.Clear();
                    gridContent.Dispose();
                    gridContent = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Descendants have to override
        /// <summary>
        /// Returns progress presenter instance for Compare or Describe operation.
        /// </summary>
        /// <param name="operationType">Describe or Compare.</param>
        /// <returns>Progress presenter instance for Compare or Describe operation.</returns>
        protected abstract IComparisonProgressViewPresenter CreateProgressViewPresenter(ComparisonOperationType operationType);
        /// <summary>
        /// Returns progress presenter instance for Synchronize operation.
        /// </summary>
        /// <param name="synchronizeType">Synchronization type.</param>
        /// <returns>Progress presenter instance for Synchronize operation.</returns>
        protected abstract IComparisonProgressViewPresenter CreateProgressViewPresenter(SynchronizeType synchronizeType);
        /// <summary>
        /// Must be a CheckColumnGridView type with a public parameterless constructor, because
        /// CreateMainView creates it with Activator.CreateInstance and casts the result.
        /// </summary>
        protected abstract Type MainViewType { get; }
        /// <summary>
        /// Return source/target panel control type instance.
        /// </summary>
        /// <returns>Source/target panel control type instance.</returns>
        protected abstract Type SourceTargetDetailPanelType { get; }
        /// <summary>
        /// Returns serializer instance which load and save document.
        /// </summary>
        /// <returns>Serializer instance which load and save document.</returns>
        protected abstract CompareSerializer CreateSerializer();
        /// <summary>
        /// Create PopupProvider instance of certain type.
        /// </summary>
        /// <returns>PopupProvider instance.</returns>
        protected abstract IPopupProvider CreatePopupProvider();
        /// <summary>
        /// Creates DatabaseComparison instance of certain type.
        /// </summary>
        /// <returns>Creates DatabaseComparison instance.</returns>
        protected abstract IStorageComparison CreateComparison();
        /// <summary>
        /// Writes all comparison - dependent parameters in to XMLWriter.
        /// </summary>
        /// <param name="writer">XMLWriter instance.</param>
        protected abstract void WriteCustomTag(XmlWriter writer);
        /// <summary>
        /// Reads all comparison - dependent parameters from XmlReader.
        /// </summary>
        /// <param name="reader">XmlReader instance.</param>
        protected abstract void ReadCustomTag(XmlReader reader);

        /// <summary>
        /// Factory for the synchronization wizard of the derived comparison kind.
        /// </summary>
        protected abstract IWizard CreateSynchronizationWizard();

        /// <summary>
        /// Fires when database connection is changed by user. 
        /// </summary>
        protected abstract void OverrideChangeProperties();

        /// <summary>
        /// Called from OnComparisonDone while the main view events are detached. It fills
        /// gridContent from the finished result, and each row needs an "Object" value that the rest
        /// of the class reads.
        /// </summary>
        protected abstract void FillResultsGrid();

        /// <summary>
        /// Used by ApplyIncludeInScripSelectedRows; a selected row for which this returns false
        /// disables the include and exclude commands.
        /// </summary>
        protected abstract bool IsRowCanBeIncludedInScript(DataRow row);

        /// <summary>
        /// Compared with the requested state in ApplyIncludeInScripSelectedRows to decide whether
        /// include or exclude would change anything.
        /// </summary>
        protected abstract bool IsRowIncludedInScript(DataRow row);

        #endregion
        #region Properties
        /// <summary>
        /// Indicates whether a comparison or synchronization is in progress.
        /// </summary>
        public bool RunningOperation {
            get {
                // True while a comparison is running or a synchronization exists and has not
                // reported done.
                return (comparison != null && comparison.IsRunning) || (synchronization != null && !synchronization.IsDone);
            }
        }

        /// <summary>
        /// Setting it only stores the instance and raises SynchronizationChanged; DoSynchronize
        /// attaches the event handlers when the run starts.
        /// </summary>
        public virtual DatabaseSynchronization<TComparisonObject> Synchronization {
            get {
                return synchronization;
            }
            set {
                synchronization = value;
                if (SynchronizationChanged != null) {
                    SynchronizationChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The details panel reports this same context, so comparison shortcuts also work when the
        /// panel is docked separately.
        /// </summary>
        public override string ShortcutContext {
            get { return "Comparison"; }
        }

        /// <summary>
        /// Setting it always clears the flag, whatever value is given, so callers can only turn off
        /// the wizard that otherwise opens after loading.
        /// </summary>
        internal bool ChangePropertiesOnLoad {
            get { return changePropertiesOnLoad; }
            set { changePropertiesOnLoad = false; }
        }

        /// <summary>
        /// Gets main grid.
        /// </summary>
        protected CheckColumnGridView MainView {
            get { return mainView; }
        }

        /// <summary>
        /// Gets Filter control.
        /// </summary>
        protected Shell.Controls.FilterEdit FilterControl { get { return this.PanelTop.FilterControl; } }

        /// <summary>
        /// Gets details toolbar for changing source and target data.
        /// </summary>
        protected SourceTargetPanelSmall DetailsToolbar {
            get { return detailsToolbar; }
        }

        protected System.Windows.Forms.Panel PanelDetails {
            get { return panelDetails; }
        }
        /// <summary>
        /// Gets container for child components 
        /// </summary>
        protected System.ComponentModel.IContainer Components {
            // Recreates the container on demand, for example after Dispose has set the field to
            // null.
            get {
                if (components == null) {
                    components = new System.ComponentModel.Container();
                }
                return components;
            }
        }
        /// <summary>
        /// Indicates that a data connection was changed by user.
        /// </summary>
        protected bool ConnectionChanged { get; set; }

        protected int UpdateTimerInterval { get; set; }
        /// <summary>
        /// Indicates that details grid must be updated.
        /// </summary>
        protected virtual bool IsNeedToUpdateDetails {
            // True on a group row, or when the focused data row differs from the row last pushed
            // to the document by UpdateDetails.
            get {
                return mainView.IsGroupRow(mainView.FocusedRowHandle) || this.updateStatusBarFocusedRow != mainView.GetDataSourceRowIndex(mainView.FocusedRowHandle);
            }
        }
        /// <summary>
        /// Gets PopupProvider instance.
        /// </summary>
        protected IPopupProvider PopupProvider {
            // Lazily creates the provider through the derived factory and caches it for all later
            // command routing.
            get {
                if (popupProvider == null) {
                    popupProvider = CreatePopupProvider();
                }
                return popupProvider;
            }
        }
        /// <summary>
        /// Gets or sets IOC container of Comparison UI services.
        /// </summary>
        protected IIocContainer Container {
            get { return container; }
            private set { container = value; }
        }

        /// <summary>
        /// Saving requires a comparison whose providers report themselves valid; CheckSaveValidity
        /// throws when this is false.
        /// </summary>
        internal virtual bool IsValidComparison {
            get {
                return Comparison != null && Comparison.IsMetadataProvidersValid;
            }
        }

        /// <summary>
        /// Always true, so SaveSelectionStatesOfComparisonObjects records the selection before
        /// every refresh.
        /// </summary>
        protected bool SaveSelection {
            get { return true; }
        }

        protected bool CanGenerateComparisonReport {
            // Requires a report builder, a finished comparison, a bound grid and at least one
            // compared object; it drives the Generate Report command state.
            get { return Comparison != null && Comparison.ReportBuilder != null && !Comparison.IsRunning && grid.DataSource != null && Comparison.Result.ComparisonObjects.Count > 0; }
        }

        /// <summary>
        /// Indicates whether the comparison must be refreshed after a successful synchronization.
        /// </summary>
        protected virtual bool NeedRefreshAfterSynchronization {
            get {
                // Refreshes only when the RefreshAfterSynchronization option is on and the run
                // reported no errors.
                return (bool)Synchronization.Options.GetValue("RefreshAfterSynchronization") && Synchronization.ErrorCount == 0;
            }
        }

        /// <summary>
        /// Gets the top panel of the view.
        /// </summary>
        protected ComparisonControlTopPanel<TComparisonObject> PanelTop {
            get { return panelTop; }
        }
        #endregion
        #region IComparisonControl members

        /// <summary>
        /// Null when no document view is attached or its document is not a comparison document of
        /// this object type, so callers check it before use.
        /// </summary>
        public virtual ComparisonDocument<TComparisonObject> Document {
            get {
                return DocumentView?.Document as ComparisonDocument<TComparisonObject>;
            }
        }

        #region IDocumentViewControl
        public virtual IDocumentView DocumentView { get; set; }
        #endregion

        public virtual DatabaseComparison<TComparisonObject> Comparison {
            get {
                return comparison;
            }
            set {
                // Under the lock, the old instance's handlers are removed before the new one's are
                // added, so events of a replaced comparison no longer reach this view. Assigning
                // null only detaches.
                lock (resultBuilderLocker) {
                    if (comparison != null) {
                        comparison.Error -= new EventHandler<ComparisonErrorEventArgs>(Operation_Error);
                        comparison.Done -= Operation_Done;
                        comparison.Failed -= Operation_Failed;
                        comparison.Progress -= Operation_Progress;
                        comparison.Output -= Operation_Output;
                        comparison.OperationProgress -= Operation_OperationProgress;
                    }

                    comparison = value;
                    if (comparison != null) {
                        comparison.Error += new EventHandler<ComparisonErrorEventArgs>(Operation_Error);
                        comparison.Done += Operation_Done;
                        comparison.Failed += Operation_Failed;
                        comparison.Progress += Operation_Progress;
                        comparison.Output += Operation_Output;
                        comparison.OperationProgress += Operation_OperationProgress;
                    }

                    // Raised inside the lock, so ComparisonChanged subscribers and the list
                    // rebuild run while the lock is held.
                    OnComparisonChanged();
                }
            }
        }

        public bool HasDataToSerialize {
            get {
                return true;
            }
        }

        /// <summary>
        /// The getter reads the document's flag. The setter ignores the value given and only raises
        /// ModifiedChanged.
        /// </summary>
        public bool Modified {
            get {
                return Document?.Modified ?? false;
            }
            set {
                FireModifiedChanged();
            }
        }
        /// <summary>
        /// Occurs when modified property changed.
        /// </summary>
        public event EventHandler ModifiedChanged;
        private void FireModifiedChanged() {
            if (ModifiedChanged != null) {
                ModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Serializes ComparisonControl in to xmlwriter.
        /// </summary>
        /// <param name="writer">XML writer instance.</param>
        /// <param name="saveCopy">Indicates whether a copy is saved.</param>
        public void SaveToXml(XmlWriter writer, bool saveCopy = false) {
            // The serializer gets the comparison and WriteCustomTag for the derived settings. The
            // writer is cast with as, so it must be an XmlTextWriter to reach the serializer as a
            // non-null value.
            CompareSerializer serializer = CreateSerializer();
            serializer.Serialize(writer as XmlTextWriter, new CompareSerializationSettings(comparison,
                null, WriteCustomTag, null));
        }

        /// <summary>
        /// Deserializes ComparisonControl from xmlread.
        /// </summary>
        /// <param name="reader">XmlReader instance.</param>
        public void LoadFromXml(XmlReader reader) {
            // Once a document has been marked as using an unknown provider, later loads are
            // skipped entirely.
            if (isUnknownProvider) {
                return;
            }

            // Script folder paths of the current providers are captured before the old comparison
            // is dropped, so the serializer can reuse them for the new instance.
            string sourceFolderPath = string.Empty;
            string targetFolderPath = string.Empty;

            if (this.Comparison != null) {
                if (this.Comparison?.SourceProvider?.Type == StorageTypes.ScriptFolder) {
                    sourceFolderPath = ((IScriptFolderMetadataProvider)this.Comparison.SourceProvider).FolderPath;
                }
                if (this.Comparison?.TargetProvider?.Type == StorageTypes.ScriptFolder) {
                    targetFolderPath = ((IScriptFolderMetadataProvider)this.Comparison.TargetProvider).FolderPath;
                }
                this.Comparison = null;
            }
            // A new comparison is created through the setter so its events are wired before
            // deserialization fills it.
            Comparison = (DatabaseComparison<TComparisonObject>)CreateComparison();
            // The busy flag and the overlay stay in place until OpenConnectionAsyncDone or the
            // failure branch below clears them.
            updating = true;
            ShowWaitCursor(true);
            ShowEmptyControl(false, false);
            CompareSerializer serializer = CreateSerializer();
            try {
                // CreateConnection is called back for each stored connection model; cancelling
                // there surfaces as an OperationCanceledException.
                serializer.Deserialize(reader as XmlTextReader, new CompareSerializationSettings(comparison,
                    new ReadCustomTagDelegate(ReadCustomTag), null, new CreateConnectionDelegate(CreateConnection)) {
                        Moniker = Document.Moniker,
                        SorceFolderPath = sourceFolderPath,
                        TargetFolderPath = targetFolderPath
                    });
            }
            catch (XmlSerializationException ex) {
                // The old-format warning is the default: it applies when the cause is not a
                // database error and the stored version string sorts before the current format
                // version. For example, stored "1.0" against format "2.0" gives a negative
                // comparison and raiseError is true.
                bool raiseError = !(ex.InnerException is DbException) && !string.IsNullOrEmpty(serializer.DocumentVersion) && string.Compare(serializer.DocumentVersion, serializer.FormatVersion) < 0;
                bool dontRaiseError = true;
                string errorString = string.Empty;
                // An unreadable file gets its own message and never the old-format warning.
                if (ex.InnerException is IOException) {
                    errorString = CompareSR.ComparisonDocumentCannotBeReaden;
                    raiseError = false;
                }
                else if (ex.InnerException is XmlException ||
                    ex.InnerException is InvalidOperationException ||
                    ex.InnerException is TargetInvocationException ||
                    ex.InnerException is ArgumentException ||
                    ex.InnerException is KeyNotFoundException
                    ) {
                    // Parse and reflection failures report the file name and the line the
                    // serializer stopped at.
                    errorString = string.Format(CultureInfo.CurrentCulture, CompareSR.InvalidCompareDocumentFile, this.Document.FileName, ex.LineNumber);
                }
                else if (ex.InnerException is InvalidProviderException) {
                    // An unknown provider marks the control permanently and drops the half-loaded
                    // comparison.
                    this.isUnknownProvider = true;
                    this.Comparison = null;
                    errorString = ex.InnerException.Message;
                }
                else if (ex.InnerException is MessageException) {
                    MessageException messageException = (MessageException) ex.InnerException;
                    errorString = messageException.Message;
                    // A critical MessageException suppresses the old-format warning, so its own
                    // text is always thrown.
                    if (messageException.IsCritical) {
                        raiseError = false;
                    }
                }
                // The busy state and the overlay are cleared and the empty view is shown before
                // anything is thrown, so the view is left usable.
                this.updating = false;
                ShowWaitCursor(false);
                ShowEmptyControl(true, false);
                // When the warning path applies, the warning is shown and nothing is thrown;
                // loading continues to reopening the connections with what was read.
                if (raiseError) {//compatibility support
                    dontRaiseError = false;
                    ServiceManager.Messages.ShowWarning(this, CompareSR.ComparisonDocumentOldFormat);
                }
                // Otherwise the failure is rethrown: wrapped with its message when one was chosen,
                // with the file name and line added for XML and format errors, and as the inner
                // exception itself for anything else.
                if (dontRaiseError) {
                    if (!string.IsNullOrEmpty(errorString)) {
                        throw new MessageException(string.Format(CultureInfo.CurrentCulture, CompareSR.ComparisonLoadingFailed, errorString));
                    }
                    else if (ex.InnerException is XmlException || ex.InnerException is FormatException) {
                        throw new MessageException(string.Format(CultureInfo.CurrentCulture, CompareSR.ComparisonLoadingFailed, ex.InnerException.Message) + "\r\n" + string.Format(CultureInfo.CurrentCulture, CompareSR.InvalidCompareDocumentFile, this.Document.FileName, ex.LineNumber));
                    }
                    else {
                        throw ex.InnerException;
                    }
                }
            }
            // Reached on success or after the old-format warning; the load finishes asynchronously
            // in OpenConnectionAsyncDone.
            RestoreComparisonConnections();
            UpdateMainView();
        }

        private void RestoreComparisonConnections() {
            // Only database providers contribute connections; script folder and other providers
            // need none and are skipped.
            List<IDataConnectionSupport> connectionSupports = new List<IDataConnectionSupport>();
            IDatabaseMetadataProvider metaDataProvider = comparison.SourceProvider as IDatabaseMetadataProvider;
            if (metaDataProvider != null) {
                connectionSupports.Add(metaDataProvider.ConnectionSupport);
            }

            metaDataProvider = comparison.TargetProvider as IDatabaseMetadataProvider;
            if (metaDataProvider != null) {
                connectionSupports.Add(metaDataProvider.ConnectionSupport);
            }
            EventHandler<Devart.Shell.AsyncOperationEventArgs> asynOperatiunDoneHandler = new EventHandler<Devart.Shell.AsyncOperationEventArgs> (OpenConnectionAsyncDone);
            ConnectionOpenOperation connectionOpenOperation = new ConnectionOpenOperation();
            connectionOpenOperation.Done += asynOperatiunDoneHandler;
            // A MessageException from opening is rethrown from the callback; other failures are
            // not rethrown here.
            connectionOpenOperation.Failed += new EventHandler<AsyncExceptionEventArgs>((sender, e)=> {
                if (e.Exception is MessageException) {
                    throw e.Exception;
                }
            });
            // Both connections are opened in one asynchronous operation, and
            // OpenConnectionAsyncDone runs when it finishes.
            connectionOpenOperation.OpenConnections(connectionSupports.ToArray(), false);
        }

        public event EventHandler<Devart.Shell.EventArgs<ComparisonDocument<TComparisonObject>>> DocumentLoaded;

        public event EventHandler ComparisonChanged;

        public event EventHandler SynchronizationChanged;
        /// <summary>
        /// Raises the <see cref="DocumentLoaded" /> event.
        /// </summary>
        /// <param name="e">An <see cref="Devart.Shell.EventArgs`1" /> that contains the event data.</param>
        protected virtual bool OnDocumentLoaded(Devart.Shell.EventArgs<ComparisonDocument<TComparisonObject>> e) {
            // Returns whether any subscriber received the event; OpenConnectionAsyncDone uses this
            // under Autotest to skip the normal post-load steps.
            if (DocumentLoaded != null) {
                DocumentLoaded(this, e);
                return true;
            }
            return false;
        }


        #endregion
        #region Protected
        /// <summary>
        /// Updates main view. Controls to be overrided must realize itst behaviors.
        /// </summary>
        protected virtual void UpdateMainView() {
        }

        #region IComparisonControl members
        /// <summary>
        /// Registers handler.
        /// </summary>
        /// <param name="commandName">Command name, from XML.</param>
        /// <param name="commandGroup">Command group, from XML.</param>
        /// <param name="invoke">Handler.</param>
        /// <param name="update">Handler</param>
        public override void RegisterCommandHandlers(string commandName, string commandGroup,
            CommandHandler invoke, CommandHandler update) {
            // Handlers are stored in the popup provider, which is why UpdateCommand and
            // InvokeCommand ask it first.
            this.PopupProvider.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
        }
        /// <summary>
        /// Updates command thas name is passed in parameters.
        /// </summary>
        /// <param name="command">ICommand instance.</param>
        /// <param name="instance">Object - commands parameter.</param>
        /// <returns>If this method succeeds, it returns CommandStatus.Success. If it is unimplemented or the command code is not valid, it returns CommandStatus.Unsupported.</returns>
        public override CommandStatus UpdateCommand(ICommand command, object instance) {
            // The popup provider is asked first. Its result is kept only if the base also answers
            // Unsupported. For example, if the provider returns Failed and the base returns
            // Unsupported, Failed is returned; a base Success wins over a provider Failed.
            var result = CommandStatus.Unsupported;
            // Skips the popup provider when this same command is already being handled by it,
            // which stops a provider that calls back into this control from recursing.
            if (this.pendingCommand == null || !object.ReferenceEquals(this.pendingCommand, command)) {
                this.pendingCommand = command;
                try {
                    result = this.PopupProvider.UpdateCommand(command, instance);
                }
                finally {
                    this.pendingCommand = null;
                }
            }
            if (result != CommandStatus.Success) {
                var updateResult = result;
                result = base.UpdateCommand(command, instance);
                if (result == CommandStatus.Unsupported) {
                    result = updateResult;
                }
            }
            return result;
        }

        /// <summary>
        /// Invokes the specified command.
        /// </summary>
        /// <param name="command">ICommand instance.</param>
        /// <param name="instance">Object - commands parameter.</param>
        /// <returns>If this method succeeds, it returns CommandStatus.Success. If it is unimplemented or the command code is not valid, it returns CommandStatus.Unsupported.</returns>
        public override CommandStatus InvokeCommand(ICommand command, object instance) {
            // Same routing and reentrance guard as UpdateCommand, applied to execution.
            var result = CommandStatus.Unsupported;
            if (this.pendingCommand == null || !object.ReferenceEquals(this.pendingCommand, command)) {
                this.pendingCommand = command;
                try {
                    result = this.PopupProvider.InvokeCommand(command, instance);
                }
                finally {
                    this.pendingCommand = null;
                }
            }
            if (result != CommandStatus.Success) {
                var updateResult = result;
                result = base.InvokeCommand(command, instance);
                if (result == CommandStatus.Unsupported) {
                    result = updateResult;
                }
            }
            return result;
        }

        #endregion



        #region IEmptyViewMessageProvider members
        string IEmptyViewMessageProvider.GetEmptyViewMessage(IDataView view) {
            // With no table or no rows the grid keeps its default empty text; rows that exist but
            // are all hidden must have been removed by the filter.
            var dataTable = this.grid.DataSource as DataTable;
            if (!(dataTable?.Rows.Count > 0)) {
                return null;
            }
            return CompareSR.ObjectsExcludedByFilter;
        }
        #endregion
        /// <summary>
        /// Checks whether the properties wizard is open and informs the user if it is.
        /// </summary>
        /// <returns>False when the properties wizard is open, true otherwise.</returns>
        protected internal virtual bool QueryClose() {
            // Closing is blocked while the properties wizard is open, and the user is told why.
            if (isChangingProprties) {
                ServiceManager.Messages.ShowInformation(null, string.Format(CompareSR.CantCloseWhenWizardOpen, this.Document?.Name));
                return false;
            }
            return true;
        }
        #region Commands
        /// <summary>
        /// Checks whether the comparison document can be saved.
        /// </summary>
        protected internal bool CheckSaveValidity() {
            if (Document != null) {
                Tracer.WriteInfoLine("{0} : (ComparisonControl): Checking document for saving.", this.Document.Name);                
            }
            // In the shell IDE a document without a comparison is skipped silently; in other IDE
            // types it falls through to the validity check below and throws.
            if (this.comparison == null && ServiceManager.Shell.IdeType == IdeType.Shell) {
                return false;
            }
            if (!this.IsValidComparison) {
                throw new MessageException(CompareSR.DocumentCannotBeSaved);
            }
            return true;
        }

        #region Commands
        /// <summary>
        /// Opens the comparison properties wizard.
        /// </summary>
        internal void ChangeProperties() {
            // The flag is cleared in finally, so a wizard that throws does not leave the document
            // unclosable.
            try {
                this.isChangingProprties = true;
                this.OverrideChangeProperties();
            }
            finally {
                this.isChangingProprties = false;
            }
        }
        /// <summary>
        /// Updates details grid.
        /// </summary>
        protected virtual void UpdateDetails() {
            var document = this.Document;
            if (document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Display details data.", document.Name);
                // Group rows map to a negative data-source index and fail the range check, so the
                // document's FocusedObject keeps its previous object.
                this.updateStatusBarFocusedRow = this.mainView.GetDataSourceRowIndex(mainView.FocusedRowHandle);
                if (this.updateStatusBarFocusedRow >= 0 &&
                    this.updateStatusBarFocusedRow < gridContent.Rows.Count) {
                    document.FocusedObject = (TComparisonObject)gridContent.Rows[this.updateStatusBarFocusedRow]["Object"];
                }
            }
        }

        /// <summary>
        /// Creates comparison repont options object.
        /// </summary>
        /// <returns>Comparison repont options object.</returns>
        protected virtual ComparisonReportOptionGroup CraeteComaprisonReportOptions() {
            return new ComparisonReportOptionGroup();
        }

        /// <summary>
        /// Generates the comparison report.
        /// </summary>
        protected virtual void GenerateComparisonReport() {
        }

        /// <summary>
        /// Returns report renderer.
        /// </summary>
        /// <param name="options">Comparison report options.</param>
        /// <returns>Report renderer.</returns>
        protected virtual IReportRenderer CreateRenderer(ComparisonReportOptionGroup options) {
            // The default renderer writes the report to the file path chosen in the options.
            return new FileReportRenderer(options.FilePath);
        }

        protected virtual void ShowProgressBar(bool show) {
            // Showing progress hides the grid, filter and selection counter; hiding progress
            // restores them. The presenter must already be assigned, as ComparisonStart and
            // DoSynchronize do before calling this.
            splitContainer.Panel2.Enabled = !show;
            this.Message = null;
            splitContainer.Visible = !show;
            pbFilter.Enabled = !show;
            FilterControl.Visible = !show;
            this.PanelTop.SelectedObjectsVisible = !show;

            if (show) {
                // The progress control is created once and found again by name, so repeated runs
                // reuse the same control.
                if (this.Controls.ContainsKey(progressControlName)) {
                    this.progressViewPresenter.OnReady((ProgressControl)this.Controls[this.progressControlName]);
                }
                else {
                    ProgressControl progressControl = new ProgressControl();
                    progressControl.MinTop = this.PanelTop.Height;
                    progressControl.Visible = false;
                    // The chained assignment stores the name in the field and on the control, and
                    // that name is later used as the Controls lookup key.
                    progressControl.Name = this.progressControlName = progressControl.GetType().FullName;
                    // Layout is suspended so that adding and raising the control happens in one
                    // layout pass.
                    this.SuspendLayout();
                    progressControl.SuspendLayout();
                    this.Controls.Add(progressControl);
                    progressControl.BringToFront();
                    progressControl.ResumeLayout(false);
                    this.ResumeLayout(false);
                    this.progressViewPresenter.OnReady(progressControl);
                }
            }
            else {
                this.progressViewPresenter.Hide();
            }
            // The top panel starts hidden and becomes visible with the first progress display.
            this.PanelTop.Visible = true;
            // Direction switching is allowed only when no progress is shown and synchronization is
            // currently possible.
            this.PanelTop.ChangeDirectionEnabled = !show && AllowSynchronize();
            // Brings the results back above the progress control once they are visible again.
            if (splitContainer.Visible) {
                splitContainer.BringToFront();
            }
        }

        /// <summary>
        /// Gets the tooltiptop info from the position 
        /// </summary>
        /// <param name="e">Tooltip contoller requet.</param>
        protected virtual void GetToolTipInfo(ToolTipControllerGetActiveObjectInfoEventArgs e) { }
        #endregion
        /// <summary>
        /// Creates grid content.
        /// </summary>
        protected virtual void SetupGridContent() {
            gridContent = new DataTable();
            // Invariant culture makes the table's string comparisons and sorting independent of
            // the user's locale.
            gridContent.Locale = CultureInfo.InvariantCulture;
            cbType = new RepositoryItemImageComboBox();
            this.cbType.SmallImages = ServiceManager.Images.ImageList;
            // cbType joins Components so it is disposed together with the other owned components.
            this.Components.Add(cbType);
            grid.DataSource = gridContent;
        }

        /// <summary>
        /// Applies filter expression in filter control.
        /// </summary>
        protected virtual void ApplyFilter() {
            // The icon is enabled only while a filter is active; pbFilter_EnabledChanged then
            // swaps its image.
            this.pbFilter.Enabled = !string.IsNullOrEmpty(mainView.ActiveFilterString);
        }

        /// <summary>
        /// Fires when filter category changed. Applies filter and sets modified property to true.
        /// </summary>
        protected virtual void OnFilterCategoryClick(ICommand command) {
            ApplyFilter();
            // Changing the filter category counts as a document change and marks the document
            // modified.
            this.Document?.SetModified(true);
        }
        /// <summary>
        /// Synchronize command hanlder, disables synchronize if allow synchronize if false.
        /// </summary>
        protected virtual void SynchronizeUpdate(ICommand command) {
            // The same result also enables or disables the direction arrow on the top panel.
            command.Enabled = this.PanelTop.ChangeDirectionEnabled = AllowSynchronize();
        }

        /// <summary>
        /// Sets include in script value.
        /// </summary>
        /// <param name="rowHandle">Target row.</param>
        /// <param name="include">Include-exclude value.</param>
        /// <param name="force"><b>True</b> if column editing must be bypassed (so, to be forced), <b>False</b> otherwise.
        /// Useful to include(exclude) unedatable rows</param>
        protected virtual void SetIncludeInScript(int rowHandle, bool include, bool force) {
            // The base only marks the document modified, once; derived classes change the row's
            // include value.
            var document = this.Document;
            if (document != null && !document.Modified) {
                document.SetModified(true);
            }
        }

        /// <summary>
        /// Fires when main grid focused row changed. Restarts update timer and updates status bar.
        /// </summary>
        protected virtual void OnMainViewFocusedRowChanged(FocusedRowChangedEventArgs e) {
            // On an editable column the parameterless overload updates immediately if a mouse
            // button is held, otherwise after the delay; on read-only columns the update is always
            // delayed. The status bar is updated at once either way.
            if (mainView.FocusedColumn.OptionsColumn.AllowEdit) {
                RestartUpdateTimer();
            }
            else {
                RestartUpdateTimer(UpdateTimerInterval);
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Registers handlers of commands that are used in calss.
        /// </summary>
        protected virtual void RegisterCommandHandlers() {
            // Registration goes through the popup provider. Report commands depend on the
            // ComparerReport feature and object commands on DbObjectEditors; the two object
            // commands have only update handlers.
            RegisterCommandHandlers("Refresh", "DocumentCompare", OnRefresh, OnRefreshUpdate);
            RegisterCommandHandlers("ChangeComparison", "DocumentCompare", OnChangeProperties, OnChangeComparisonUpdate);
            RegisterCommandHandlers("ExcludeSelected", "DocumentCompare", OnExcludeSelected, OnExcludeSelectedUpdate);
            RegisterCommandHandlers("IncludeSelected", "DocumentCompare", OnIncludeSelected, OnIncludeSelectedUpdate);
            RegisterCommandHandlers("Synchronize", "DocumentCompare", OnSynchronize, OnSynchronizeUpdate);

            RegisterCommandHandlers("StopComparison", "DocumentCompare", OnStop, OnStopUpdate);
            RegisterCommandHandlers("DetailsSeparateLayout", "DocumentCompare", OnDetailsSepareteLayoutClick, OnDetailsSeparateLayoutUpdate);
            RegisterCommandHandlers("ShowHideDetailsPanel", "DocumentCompare", OnDetailsShowHideClick, OnDetailShowHideUpdate);
            if (ServiceManager.Features.IsAvailable("ComparerReport")) {
                RegisterCommandHandlers("GenerateComparisonReport", "DocumentCompare", OnGenerateComparisonReport, OnGenerateComparisonReportUpdate);
            }

            if (ServiceManager.Features.IsAvailable("DbObjectEditors")) {
                RegisterCommandHandlers("ComparisonSourceObject", "DocumentCompare", null, OnComparisonObjectUpdate);
                RegisterCommandHandlers("ComparisonTargetObject", "DocumentCompare", null, OnComparisonObjectUpdate);
            }

        }
        #endregion
        #region Timer 
        protected void RestartUpdateTimer(int interval) {
            // Stopping and starting resets the countdown, so a burst of focus changes produces one
            // UpdateDetails call about 50 ms after the last change.
            this.updateTimer.Interval = interval;
            this.updateTimer.Stop();
            this.updateTimer.Start();
        }

        protected void RestartUpdateTimer() {
            // With no mouse button held the update is delayed; during a click or drag the details
            // update at once.
            if (Control.MouseButtons == MouseButtons.None) {
                RestartUpdateTimer(UpdateTimerInterval);
                return;
            }
            UpdateTimer_Tick(this, EventArgs.Empty);
        }

        #endregion
        #region Utilites
        /// <summary>
        /// Returns true if refresh and synchornize commands must be enabled.
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanRefresh() {
            // Needs both providers, an idle comparison with valid providers, and no
            // synchronization still in its start thread.
            return (this.Comparison != null && Comparison.SourceProvider != null && Comparison.TargetProvider != null &&
                !this.Comparison.IsRunning && this.Comparison.IsMetadataProvidersValid &&
                (this.Synchronization == null || (this.Synchronization != null && !this.Synchronization.IsInStartThread)));
        }
        protected virtual bool CanCompare() {
            return true;
        }
        /// <summary>
        /// Determines whether synchroization supports or not.
        /// </summary>
        /// <returns>True if synchronize supports, false otherwise.</returns>
        protected virtual bool AllowSynchronize() {
            // A null comparison or result makes the lifted comparison false. At least one
            // successfully compared object and a bound grid are required as well.
            return this.comparison?.Result?.SuccessfulObjectsCount > 0 && this.grid.DataSource != null && CanRefresh();
        }
        /// <summary>
        /// Determines whether it is possible to run synchronization.
        /// </summary>
        /// <returns>True if synchronization may run, false otherwise.</returns>
        protected virtual bool CanSynchronize() {
            return true;
        }

        /// <summary>
        /// Returning true tells ProcessSynchronizationException that the exception was handled and
        /// stops default reporting.
        /// </summary>
        protected virtual bool HandleException(object sender, Exception ex) {
            return false;
        }
        /// <summary>
        /// Starts synchronization.
        /// </summary>
        /// <param name="runInMainThread">True if operation must run in main thread.</param>
        protected virtual void DoSynchronize(bool runInMainThread) {
            if (Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Synchronize.", this.Document.Name);
            }
            // Requires Synchronization to be set with its options filled; the type decides the
            // presenter and the post-run steps.
            SynchronizeType synchronizeType = (Devart.SytaTor.SynchronizeType) this.Synchronization.Options.GetValue("SynchronizeType");
            if (synchronizeType == SynchronizeType.SaveScript) {
                // The file change service ignores the output script while it is written;
                // OnSynchronizationDone turns the watch back on.
                ServiceManager.FileChange.IgnoreFile((string) this.Synchronization.Options.GetValue("SynchronizationFileName"), true);
            }
            // Handlers are attached for each run and removed again in Operation_Done, so repeated
            // runs do not stack subscriptions.
            this.Synchronization.Done += Operation_Done;
            this.Synchronization.Failed += Operation_Failed;

            this.Synchronization.Progress += Operation_Progress;
            this.Synchronization.Output += Operation_Output;
            if (synchronization.SupportsDetailedProgress) {
                this.Synchronization.OperationProgress += Operation_OperationProgress;
            }
            this.Synchronization.Error += Operation_Error;

            // Each run starts without the carried-over ignore-errors choice.
            this.ignoreErrors = false;
            // The presenter must exist before ShowProgressBar passes it the progress control.
            progressViewPresenter = CreateProgressViewPresenter(synchronizeType);
            ShowProgressBar(true);
            // The main-thread path runs the synchronization synchronously; otherwise it is started
            // in the background.
            if (runInMainThread) {
                synchronization.Invoke();
                return;
            }
            synchronization.Start(false);
        }

        protected virtual void Refresh() {
            if (this.Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Refresh.", this.Document.Name);
            }
            // Invalid properties open the wizard instead of refreshing; valid ones save the
            // selection first so it can be restored when results arrive.
            if (this.Comparison.CheckProperties()) {
                SaveSelectionStatesOfComparisonObjects();
                ComparisonStart(true);
            }
            else {
                ChangeProperties();
            }
        }
        /// <summary>
        /// Expands all groups in main grid.
        /// </summary>
        protected virtual void UpdateGrouping() {
            mainView.ExpandAllGroups();
        }

        /// <summary>
        /// Saves state SelectionState property of comparison objects that are selected in grid.
        /// </summary>
        protected virtual void SaveSelectionStatesOfComparisonObjects() {
            // IDs are used instead of row handles because the rows are rebuilt by the refresh;
            // group rows and rows without an object are skipped.
            if (SaveSelection) {
                if (savedSelection == null) {
                    savedSelection = new List<string>();
                }
                else {
                    savedSelection.Clear();
                }
                int[] selectedRows = this.mainView.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; i++) {
                    if (this.mainView.IsDataRow(selectedRows[i])) {
                        IComparisonObject co = this.mainView.GetDataRow(selectedRows[i])["Object"] as IComparisonObject;
                        if (co != null) {
                            savedSelection.Add(GetComparisonObjectStringID(co));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires when synchronization operation completes.
        /// </summary>
        protected virtual void OnSynchronizationDone(DatabaseSynchronization<TComparisonObject> syncOperation) {
            // The file watch is restored before the checks below, so it is turned back on even for
            // cancelled or failed runs.
            SynchronizeType synchronizeType = (Devart.SytaTor.SynchronizeType) this.Synchronization.Options.GetValue("SynchronizeType");
            if (synchronizeType == SynchronizeType.SaveScript) {
                ServiceManager.FileChange.IgnoreFile(this.Synchronization.Options.GetValue<string>("SynchronizationFileName"), false);
            }
            try {
                // Post-run steps apply only to a run that completed without a cancel request.
                if (!this.Synchronization.CancelRequested && syncOperation.HasCompleted) {
                    switch (synchronizeType) {
                        case Devart.SytaTor.SynchronizeType.ExecuteDataBase:
                            if (NeedRefreshAfterSynchronization) {
                                ComparisonStart(true);
                            }
                            // The written side is the target for source-to-target runs and the
                            // source otherwise; a script folder there can be opened in the shell
                            // when the OpenScriptsFolder option is on.
                            var resultProvider = syncOperation.SourceToTargetDirection ? syncOperation.TargetProvider : syncOperation.SourceProvider;
                            if (resultProvider.Type == StorageTypes.ScriptFolder && Synchronization.Options.GetValue<bool>("OpenScriptsFolder")) {
                                System.Diagnostics.Process.Start(((IScriptFolderMetadataProvider) resultProvider).FolderPath);
                            }
                            break;
                        case SynchronizeType.ExecuteScript:
                        case SynchronizeType.SaveScript:
                        // Both script modes open the produced script in an editor; OpenEditor
                        // chooses which file.
                        OpenEditor(synchronizeType);
                            break;
                    }
                }
            }
            catch(MessageException ex) {
                // The message is shown, and the OperationCanceledException then stops the caller's
                // remaining processing.
                ServiceManager.HandleException(this, ex);
                throw new OperationCanceledException();
            }
        }
        
        /// <summary>
        /// Fires when comparison operation completes.
        /// </summary>
        protected virtual void OnComparisonDone(ComparisonOperation comparisonOperation) {
            // The report builder is finished before the cancel check, so it is closed even for
            // cancelled runs.
            if (this.comparison.ReportBuilder != null) {
                this.comparison.ReportBuilder.FinishBuild();
            }
            SetWaitCursor(false);
            if (!comparisonOperation.HasCompleted || comparisonOperation.CancelRequested) {
                return;
            }
            // Main view events are detached while the grid is refilled, so focus and selection
            // handlers do not fire on rows that are half built.
            UnsubscribeMainViewEvents();
            if (Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Fill results grid.", this.Document.Name);
            }
            FillResultsGrid();
            UpdateGrouping();
            ApplyFilter();
            mainView.ClearSelection();
            FocusMainGrid();
            RestoreSavedSelectionStates();
            SubscribeMainViewEvents();
                       
            // One manual selection change after resubscribing syncs the document's SelectedObjects
            // with the restored selection.
            MainView_SelectionChanged(this, new DevExpress.Data.SelectionChangedEventArgs());
            this.OnResize(EventArgs.Empty);
            mainView.BestFitColumns();
            // Schedules a details update for the newly focused row after the default 50 ms.
            RestartUpdateTimer(50);
        }

        /// <summary>
        /// Fires when main view selection changed.
        /// </summary>
        protected virtual void OnMainViewSelectionChanged(DevExpress.Data.SelectionChangedEventArgs e) {
        }

        private void UnsubscribeMainViewEvents() {
            mainView.RowCountChanged -= MainView_RowCountChanged;
            mainView.FocusedColumnChanged -= mainView_FocusedColumnChanged;
            mainView.SelectionChanged -= MainView_SelectionChanged;

            mainView.FocusedRowChanged -= MainView_FocusedRowChanged;
            mainView.FocusedColumnChanged -= mainView_FocusedColumnChanged;
            mainView.InvalidRowException -= MainView_InvalidRowException;
        }

        private void SubscribeMainViewEvents() {
            mainView.RowCountChanged += new EventHandler(MainView_RowCountChanged);
            mainView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(mainView_FocusedColumnChanged);
            mainView.SelectionChanged += MainView_SelectionChanged;

            mainView.FocusedRowChanged += MainView_FocusedRowChanged;
            mainView.FocusedColumnChanged += mainView_FocusedColumnChanged;
            mainView.InvalidRowException += MainView_InvalidRowException;
        }

        protected virtual void OnMainViewFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            UpdateStatusBar();
        }

        protected virtual void OnAfterOpeningEditor(IDocument document) {
            if(document == null) { return; }

            // Reports in the output window which document received the generated script.
            OutputMessageInternal(OutputMessageType.Information, CompareSR.GeneratedScriptOpenedIn + " " 
                + document.Name, false);
        }

        protected virtual void OnCustomColumnSort(CustomColumnSortEventArgs e) {
            // Applies only to the ObjectType column while it is grouped. For supported types Table
            // then View, comparing View with Table gives 1.CompareTo(0) = 1, so the Table group
            // comes first; a type not in the list has index -1 and sorts first.
            if (e.Column.FieldName == "ObjectType" && e.Column.GroupIndex > -1) {
                IList<string> order = this.allowedColumnTypeNamesSort;
                e.Result = order.IndexOf((string)e.Value1).CompareTo(order.IndexOf((string)e.Value2));
                e.Handled = true;
            }
        }

        internal void OpenError(IError err) {
            if (Document != null && err != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Navigating to error.", this.Document.Name);
            }
            // The error is cast to ComparisonError here, so this branch expects comparison errors.
            IComparisonObject sell = ((ComparisonError)err).ComparisonObject;
            if (sell != null) {
                // The grid row holding the error's object is found by reference. If the row is
                // filtered out its handle is invalid and nothing is selected, but the search still
                // ends.
                for (int i = 0; i < gridContent.Rows.Count; i++) {
                    if (gridContent.Rows[i]["Object"] == sell) {
                        int rowHandle = mainView.GetRowHandle(i);
                        if (mainView.IsValidRowHandle(rowHandle)) {
                            this.mainView.ClearSelection();
                            this.mainView.MakeRowVisible(rowHandle, true);
                            this.mainView.SelectRow(rowHandle);
                            this.mainView.FocusedRowHandle = rowHandle;
                            UpdateDetails();
                        }
                        return;
                    }
                }
            }
            else if (!err.Span.IsEmpty) {
                // Errors without a comparison object but with a text span open the referenced file
                // in the code view.
                IDocumentWindow doc = ServiceManager.UIShell.OpenEditor(err.Moniker, Guid.Empty , new DocumentData() { View = "Code" }, true);
                // Navigation fails if nothing opened or if the moniker resolved to a comparison
                // document instead of a code document.
                if (doc == null || doc.Document is IComparisonDocument) {
                    throw new MessageException(SytaTor.SR.ErrorNavigationFailedExists);
                }
                doc.Show();
                IErrorProvider docErrors = doc.Document as IErrorProvider;
                if (docErrors != null && IsErrorValid(err)) {
                    docErrors.NavigateToError(err);
                }
            }
        }
        internal bool IsErrorValid(IError err) {
            // An object error is valid only while its row is in the table and visible in the grid;
            // a file error is valid while its file exists.
            IComparisonObject sell = (err as ComparisonError)?.ComparisonObject;
            if (sell != null) {
                if (gridContent != null) {
                    for (int i = 0; i < gridContent.Rows.Count; i++) {
                        if (gridContent.Rows[i]["Object"] == sell) {
                            var isValid = mainView.IsValidRowHandle(mainView.GetRowHandle(i));
                            return isValid;
                        }
                    }
                }
            }
            else {
                return File.Exists(err.Location);
            }
            return false;
        }


        /// <summary>
        /// Starts comparison.
        /// </summary>
        /// <param name="needDescribe">Indicates whether to describe operation.</param>
        /// <returns>True if comparison successfully started, false otherwise.</returns>
        internal virtual bool ComparisonStart(bool needDescribe) {

            if (this.Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Starting comparison...", this.Document.Name);
            }
            // Starting a second run while one is active throws instead of starting.
            if (comparison.IsRunning) {
                if (this.Document != null) {
                    Tracer.WriteErrorLine("{0} (ComparisonControl):Comparison is already running", this.Document.Name);
                }
                throw new InvalidOperationException();
            }

            // Resetting the remembered row makes the next details update treat any focused row as
            // new.
            updateStatusBarFocusedRow = -1;
            if (this.comparison.StatusBarProvider == null) {
                this.comparison.StatusBarProvider = new ComparisonStatusBarProvider();
            }
            this.PanelTop.Comparison = this.comparison;
            // Clearing inside BeginUpdate and EndUpdate repaints the grid once instead of on each
            // change.
            mainView.BeginUpdate();
            try {
                gridContent.Clear();
                mainView.ClearGrouping();
            }
            finally {
                mainView.EndUpdate();
            }
            // Errors from earlier runs of this document are removed first; Document must be
            // non-null here because its moniker is used without a check.
            ServiceManager.ErrorList.RemoveErrors(this.Document.Moniker);
            if (CanCompare()) {
                if (ServiceManager.Features.IsAvailable("ComparerReport")) {
                    if (this.comparison.ReportBuilder != null) {
                        this.comparison.ReportBuilder.Dispose();
                    }
                    // Each run gets a new report builder, and the previous one is disposed first.
                    this.comparison.ReportBuilder = new ReportBuilder();
                }
                // needDescribe true starts a Compare operation and false starts Describe; the same
                // type chooses the progress presenter.
                ComparisonOperationType operationType = needDescribe ? ComparisonOperationType.Compare : ComparisonOperationType.Describe;
                progressViewPresenter = CreateProgressViewPresenter(operationType);
                ShowProgressBar(true);
                ignoreErrors = false;
                ConnectionChanged = false;
                this.comparison.Moniker = this.Document.Moniker;
                this.comparison.Start(operationType, false);
                return true;
            }
            if (this.Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Comparison was not started.", this.Document.Name);
            }
            return false;
        }
        #endregion
        #region ITextSearchProvider Members
        /// <summary>
        /// Gets the number of items found during the last search.
        /// </summary>
        public virtual int ItemCount {
            get {
                // Delegates to the current search target, or 0 when there is none.
                return SearchTarget != null ? SearchTarget.ItemCount : 0;
            }
        }
        /// <summary>
        /// Gets an item that guides the user to the most promising place to continue
        /// the current search.
        /// </summary>
        public virtual ITextSearchProvider NextTarget {
            get {
                return null;
            }
        }
        /// <summary>
        /// Gets what the searcher must search in.
        /// </summary>
        public virtual ITextSearchProvider SearchTarget {
            get {
                // A focused child that supports text search takes precedence; otherwise searches
                // go to the grid.
                var focusedControl = this.ActiveControl as ITextSearchProvider;
                return focusedControl ?? this.grid;
            }
        }
        #endregion

        #region Message
        protected string Message {
            get {
                return refreshLabel.Text;
            }
            set {
                refreshLabel.Text = value;
                // A null or empty text hides the label; any other text shows it on top of the
                // other controls.
                refreshLabel.Visible = !string.IsNullOrEmpty(value);
                if (refreshLabel.Visible) {
                    refreshLabel.BringToFront();
                }
            }
        }
        #endregion

        /// <summary>
        /// Outputs message.
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="message">Message body.</param>
        /// <param name="isGroupMessage">Indicates wheter there is batch of messages.</param>
        protected void OutputMessageInternal(OutputMessageType messageType, string message, bool isGroupMessage) {
            // Single messages get the document name as a prefix, for example "Doc1: text"; group
            // messages are passed unchanged.
            message = !isGroupMessage && this.Document != null ? string.Format("{0}: {1}"
                , this.Document.Name, message) : message;
            switch (messageType) {
                // Start and Finish open and close an output group and also go to the SQL log; a
                // SaveScript synchronization adds a line naming the file before the group closes.
                case OutputMessageType.Start:
                    ServiceManager.Output.BeginGroup("General", message, false);
                    QueryHelper.OutputTextToSqlLog(messageType, message, false, null);
                    break;
                case OutputMessageType.Finish:
                    if (this.synchronization != null && this.synchronization.Options.GetValue<SynchronizeType>("SynchronizeType")
                        == SynchronizeType.SaveScript) {
                        var fileName = this.synchronization.Options.GetValue<string>("SynchronizationFileName");
                        String messageEx = Document.Name + " " + CompareSR.SyncToTheFile + " " + fileName;
                        ServiceManager.Output.OutputString("General", messageEx, false);
                    }
                    ServiceManager.Output.EndGroup("General", message, false);
                    QueryHelper.OutputTextToSqlLog(messageType, message, false, null);
                    break;
                case OutputMessageType.Information:
                default:
                    ServiceManager.Output.OutputString("General", message, false);
                    break;
            }
        }

        /// <summary>
        /// Sets IncludeInScript value to true or false depends of IncludeInScriptCommand state.
        /// </summary>
        protected void ApplyIncludeInScript(bool include) {
            // Document.Updating brackets the batch and BeginSort/EndSort defer resorting until all
            // rows are changed; the modified notice follows once at the end.
            Document.Updating = true;
            mainView.BeginSort();
            try {
                System.Collections.Generic.List<int> selectedrows = new List<int>();
                System.Collections.Generic.List<int> groupedrows = new List<int>();
                foreach (int i in mainView.GetSelectedRows()) {
                    if (mainView.IsDataRow(i)) {
                        selectedrows.Add(i);
                    }
                    else if (mainView.IsGroupRow(i)) {
                        groupedrows.Add(i);
                    }
                }

                // Group rows are handled first through their children, then the directly selected
                // data rows.
                foreach (int i in groupedrows) {
                    SetIncludeInScriptForSelectedRow(include, i);
                }

                foreach (int i in selectedrows) {
                    SetIncludeInScriptForSelectedRow(include, i);
                }
            }
            finally {
                mainView.EndSort();
                Document.Updating = false;
            }
            Document.ExternalSetModified();
        }

        protected virtual void OnComparisonChanged() {
            // Subscribers are notified before the type lists are rebuilt; a null comparison leaves
            // both lists empty.
            if (ComparisonChanged != null) {
                this.ComparisonChanged(this, EventArgs.Empty);
            }
            cbType.Items.Clear();
            this.allowedColumnTypeNamesSort.Clear();
            this.PanelTop.Comparison = this.Comparison;
            if (this.Comparison == null) {
                return;
            }
            // Each supported type adds an editor item with its display name and image and fixes
            // its position for group sorting.
            foreach (string objType in this.Comparison.SupportedObjectTypes) {
                cbType.Items.Add(new ImageComboBoxItem(SytaTorUtils.GetStringResourceByType(objType, false), objType, Devart.Shell.ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(objType), SkinColors.Window)));
                this.allowedColumnTypeNamesSort.Add(objType);
            }
            UpdateMainView();
        }


        protected virtual IDataConnectionSupport CreateConnection(IDataConnectionModel dataConnectionModel) {
            if (Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Creating connection.", this.Document.Name);
            }
            // A connection creation that returns null, for example when the user cancels, is
            // turned into an OperationCanceledException that aborts deserialization.
            IDataConnection connection = DataConnectionUtils.CreateDocumentConnection(dataConnectionModel, Document.Name, ConnectionCreationOptions.Default);
            if (connection == null) {
                throw new OperationCanceledException();
            }
            return connection.ConnectionSupport;
        }

        protected virtual void OpenEditor(Devart.SytaTor.SynchronizeType synchronizeType) {
            IOptionGroup options = Synchronization.Options;
            // ExecuteScript opens the editor file and SaveScript opens the saved script file; a
            // missing file just returns.
            string fileName = synchronizeType == SynchronizeType.ExecuteScript ? options.GetValue<string>("SynchronizationEditorFileName")
                : options.GetValue<string>("SynchronizationFileName");
            if (!File.Exists(fileName)) return;
            try {
                ISynchronizationFileOpenStrategy strategy = Container.Resolve<ISynchronizationFileOpenFactory>().CreateFileOpenStrategy(synchronizeType);
                IDataConnectionSupport targetConnection;
                string targetDatabase;
                FindDataConnection(out targetConnection, out targetDatabase);
                // A timestamp is appended to the document name only for SaveScript, and the
                // AppendTimestamp option defaults to true.
                bool appendTime = synchronizeType == SynchronizeType.SaveScript &&
                    SytaTorUtils.GetOptionValue<bool>(options, "AppendTimestamp", true);
                var moniker = DocumentUtils.GenerateSqlMoniker(Synchronization.GetSynchronizationFileName(appendTime), "Code");

                IDocument doc = strategy.Open(moniker, fileName, targetConnection, targetDatabase);
                if(Document != null) {
                    Tracer.WriteInfoLine("{0} (ComparisonControl): Open editor.", this.Document.Name);
                }
                if (doc != null) {
                    OnAfterOpeningEditor(doc);
                }
            }
            catch (OperationCanceledException) {
            }
        }

        protected override void OnDefaultStyleChanged(IVisualStyleService service) {
            // Toolbars and the splitter use the toolbar background and the body uses the window
            // colors of the current style.
            base.OnDefaultStyleChanged(service);
            this.PanelTop.BackColor = service.GetColor(SkinColors.ToolBarBackground);
            this.DetailsToolbar.BackColor = service.GetColor(SkinColors.ToolBarBackground);
            this.splitContainer.ForeColor = service.GetColor(SkinColors.WindowText);
            this.splitContainer.BackColor = service.GetColor(SkinColors.ToolBarBackground);
            this.BackColor = service.GetColor(SkinColors.Window);
            this.refreshLabel.BackColor = service.GetColor(SkinColors.Window);
            this.refreshLabel.ForeColor = service.GetColor(SkinColors.ControlText);
        }

        protected void FocusMainGrid() {
            // Focus is moved only when this document's window is active, so a run that finishes in
            // a background window does not move focus.
            if (ServiceManager.Windows.ActiveWindow == this.Document.Window) {
                grid.Focus();
            }
        }

        protected virtual bool OnDetailsLayoutClick() {
            // The separate layout needs a registered docking manager; without it the call does
            // nothing and returns false.
            if (!this.Container.IsRegistered<IDockingManager>()) {
                return false;
            }
            IDockingManager dockingManager = this.Container.Resolve<IDockingManager>();
            // An existing sheet page is closed first, so only one separate details window exists
            // at a time.
            if (this.sheetPage != null) {
                this.sheetPage.Close();
            }
            this.sheetPage = dockingManager.AddPanel(DockingSide.Bottom, this.Document.Name, panelDetails, 1828);
            this.sheetPage.Closed += new EventHandler(sheetPage_Closed);
            // The details panel is handed to the docked window and the lower split panel is
            // hidden; sheetPage_Closed reverses both.
            this.splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.sheetPage.Show();
            return true;
        }
        protected virtual void OnMainViewDoubleClick() {
            // Double-click only brings a visible separate details window to the front.
            if (this.sheetPage != null && this.sheetPage.Visible) {
                this.sheetPage.Show();
            }
        }
        #endregion
        #region Private
        private SourceTargetPanelSmall CreateSourceTargetPanel() {
            // The derived panel type needs a public parameterless constructor; the panel is docked
            // at the top of the details area at its preferred height.
            SourceTargetPanelSmall ps = (SourceTargetPanelSmall)Activator.CreateInstance(SourceTargetDetailPanelType);
            ps.Dock = DockStyle.Top;
            ps.Height = ps.PreferredSize.Height;
            ps.ExpandCollapseClick += new System.ComponentModel.HandledEventHandler(detailstoolStrip_ExpandCollapseClick);
            this.panelDetails.Controls.Add(ps);
            return ps;
        }
        private Devart.Shell.Controls.CheckColumnGridView CreateMainView() {
            // The derived view type is bound to the grid and locked down: no user grouping, filter
            // editor, menus or column moves.
            Devart.Shell.Controls.CheckColumnGridView view = (Devart.Shell.Controls.CheckColumnGridView)Activator.CreateInstance(this.MainViewType);
            view.Images = ServiceManager.Images.ImageList;
            view.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            view.GridControl = grid;
            grid.MainView = view;
            view.RowHeight = 20;
            view.OptionsFilter.AllowFilterEditor = false;
            view.OptionsCustomization.AllowGroup = false;
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsMenu.EnableColumnMenu = false;
            view.OptionsMenu.EnableFooterMenu = false;
            view.OptionsMenu.EnableGroupPanelMenu = false;
            view.OptionsNavigation.AutoFocusNewRow = true;
            view.OptionsNavigation.UseTabKey = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.RowAutoHeight = true;
            view.OptionsView.ShowIndicator = false;
            view.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            view.OptionsCustomization.AllowColumnMoving = false;
            // Custom sort and double-click are attached here for the whole lifetime of the view,
            // not through the subscribe and unsubscribe pair.
            view.CustomColumnSort += new CustomColumnSortEventHandler(view_CustomColumnSort);
            view.DoubleClick += new EventHandler(this.MainView_DoubleClick);
            return view;
        }

        private void RestoreSavedSelectionStates() {
            if (savedSelection != null && savedSelection.Count > 0) {
                // Each saved ID is matched against every data row; every match is focused and
                // selected, so the last match ends up focused.
                for (int j = 0; j < savedSelection.Count; j++) {
                    string objectId = savedSelection[j];
                    for (int i = 0; i < mainView.DataRowCount; i++) {
                        int rowHandle = mainView.GetRowHandle(i);
                        DataRow row = mainView.GetDataRow(rowHandle);
                        if (row != null) {
                            IComparisonObject co = row["Object"] as IComparisonObject;
                            if (co != null) {
                                if (string.Equals(objectId, GetComparisonObjectStringID(co), StringComparison.Ordinal)) {
                                    if (rowHandle == int.MinValue) {
                                        mainView.FocusedRowHandle = rowHandle;
                                    }
                                    else {
                                        mainView.FocusedRowHandle = rowHandle;
                                        mainView.SelectRow(rowHandle);
                                    }
                                }
                            }
                        }
                    }
                }
                savedSelection.Clear();
            }
            else {
                // With nothing saved, the row at visible index 1 is focused and selected and the
                // grid scrolls to the top.
                mainView.FocusedRowHandle = mainView.GetVisibleRowHandle(1);
                this.mainView.SelectRow(mainView.FocusedRowHandle);
                mainView.TopRowIndex = 0;
            }
        }

        /// <summary>
        /// The ID joins the type and full name of each existing side without separators; for
        /// example a table dbo.A on both sides gives "Tabledbo.ATabledbo.A".
        /// </summary>
        private static string GetComparisonObjectStringID(IComparisonObject co) {
            StringBuilder result = new StringBuilder();
            if (co.Source != null) {
                result.Append(co.Source.ObjectType).Append(co.Source.FullName);
            }
            if (co.Target != null) {
                result.Append(co.Target.ObjectType).Append(co.Target.FullName);
            }
            return result.ToString();
        }

        protected void ShowEmptyControl(bool show, bool cancelRequested = false) {
            if (show) {
                // The text depends on state: a refreshable comparison shows the cancelled or the
                // not-compared link text, otherwise the unknown-provider text naming the product
                // or the link text that asks to change the comparison.
                this.Message =
                    CanRefresh() ?
                        (cancelRequested ? CompareSR.ComparisonDocument_LinkText1 :
                            CompareSR.ComparisonDocument_LinkText3)
                        :
                        (isUnknownProvider ? string.Format(CultureInfo.CurrentCulture, DbErrorsRes.DocumentUnknownProvider, ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.Name)) : CompareSR.ComparisonDocument_LinkText2);
                return;
            }
            // Hiding clears the message and hides the results with the filter icon; showing only
            // sets the message.
            this.Message = null;
            splitContainer.Visible = show;
            pbFilter.Enabled = show;
        }

        private void FilterControl_ApplyFilter(object sender, Devart.Shell.Controls.ApplyFilterEventArgs filterArgs) {
            ApplyFilter();
            // Reports all rows and the rows that pass the filter back to the filter control.
            filterArgs.TotalCount = mainView.DataController.ListSourceRowCount;
            filterArgs.FilteredCount = mainView.DataRowCount;
        }

        private void pbFilter_EnabledChanged(object sender, EventArgs e) {
            // The same image is used in both states and is dimmed while the icon is disabled.
            pbFilter.Image = pbFilter.Enabled ? ServiceManager.Images.GetImage(1700) : UiUtils.DisableImage(ServiceManager.Images.GetImage(1700));
        }

        private void OnComparisonObjectUpdate(ICommand command, ref CommandStatus status, object instance) {
            bool isSource = command.Name == "ComparisonSourceObject";
            IMetadataProvider provider = isSource ? this.Comparison.SourceProvider : this.Comparison.TargetProvider;
            
            List<IComparisonObject> objects = instance as List<IComparisonObject>;
            // Visibility is computed only for a single selected object on the requested side whose
            // location is null; otherwise the command state is left as it is.
            if (objects?.Count == 1) {
                IDbObject selectedObject = isSource ? objects[0].Source : objects[0].Target;
                if (selectedObject != null && selectedObject.Location == null) {
                    command.Visible = command.Enabled =
                        provider != null && ServiceManager.CommandBars.GetPopupProvider(selectedObject.GetType()) != null
                        && ((IConnectionProvider)selectedObject).ConnectionSupport != null
                        && provider.Type != StorageTypes.SourceControl;
                }
            }
        }

        protected virtual void OnExpandCollapseDetails() {
            if (detailsToolbar.Collapsed) {
                OnExpandDetails();
            }
            else {
                OnCollapseDetails();
            }
        }

        private void detailstoolStrip_ExpandCollapseClick(object sender, System.ComponentModel.HandledEventArgs e) {
            OnExpandCollapseDetails();
            e.Handled = true;
        }

        private void OnCollapseDetails() {
            detailsToolbar.Collapsed = true;
            // Collapsing remembers the current height, fixes the lower panel and shrinks it to the
            // toolbar; with the second panel fixed, the splitter position is that panel's size.
            this.separatedLayoutSavedSplitterPosition = this.splitContainer.SplitterPosition;
            splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            splitContainer.SplitterPosition = detailsToolbar.Height;
            splitContainer.IsSplitterFixed = true;
        }

        private void OnExpandDetails() {
            detailsToolbar.Collapsed = false;
            // Expanding unfixes the splitter, fixes the upper panel and restores the saved height.
            splitContainer.IsSplitterFixed = false;
            splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel1;
            splitContainer.SplitterPosition = this.separatedLayoutSavedSplitterPosition;
        }

        private void OnDetailShowHideUpdate(ICommand command, ref CommandStatus status, object instance) {
            command.Visible = command.Enabled = true;
        }

        private void OnDetailsShowHideClick(ICommand command, ref CommandStatus status, object instance) {
            OnExpandCollapseDetails();
        }

        private void OpenConnectionAsyncDone(object sender, Devart.Shell.AsyncOperationEventArgs e) {
            // The busy flag is cleared before the disposal check, so a late completion leaves no
            // busy state behind.
            updating = false;
            if (needToClose) {
                return;
            }
            ShowWaitCursor(false);
            // A connection open that did not complete leaves the empty view, but the checks below
            // still run.
            if (!e.AsyncOperation.HasCompleted) {
                ShowEmptyControl(true, false);
            }
            // A document without both providers after loading is reported as invalid by file name.
            if (comparison.SourceProvider == null || comparison.TargetProvider == null) {
                throw new MessageException(string.Format(CultureInfo.CurrentCulture, CompareSR.InvalidCompareDocumentFileUnknown, this.Document.FileName));
            }
            if (ServiceManager.Features.IsAvailable("Autotest") && OnDocumentLoaded(new Devart.Shell.EventArgs<ComparisonDocument<TComparisonObject>>(this.Document))) {
                return;
            }
            // The wizard opens only when both providers are open and changePropertiesOnLoad is
            // still true; otherwise the properties are just checked.
            if (this.Comparison.SourceProvider.IsOpen && this.Comparison.TargetProvider.IsOpen) {
                this.Comparison.CheckProperties();
                if (!changePropertiesOnLoad) {
                    return;
                }
                ShowEmptyControl(true, false);
                ChangeProperties();
            }
        }

        private void FindDataConnection(out IDataConnectionSupport connectionSupport, out string databaseName) {
            connectionSupport = null;
            databaseName = null;
            // The destination side depends on the direction; both outputs stay null when no
            // matching connection is found.
            IMetadataProvider targetProvider = this.Comparison.SourceToTargetDirection ? this.Comparison.TargetProvider : this.Comparison.SourceProvider;
            DatabaseMetadataProvider mssqlTargetProvider = targetProvider as DatabaseMetadataProvider;
            if (mssqlTargetProvider != null && mssqlTargetProvider.Type == StorageTypes.Database) {
                connectionSupport = mssqlTargetProvider.ConnectionSupport;
                databaseName = mssqlTargetProvider.SchemaName;
                return;
            }
            SnapshotMetadataProvider snapshotProvider = targetProvider as SnapshotMetadataProvider;
            if (snapshotProvider != null) {
                // A snapshot has no live connection, so one is looked up in the connection service
                // whose name or server identity equals the snapshot's server name, ignoring case.
                IDataConnection dataConnection = ServiceManager.GetService<IDataConnectionService>().GetConnections().FirstOrDefault(c => string.Compare(c.Name, snapshotProvider.SnapshotInfo.ServerName, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(c.ConnectionSupport.ServerIdentity, snapshotProvider.SnapshotInfo.ServerName, StringComparison.OrdinalIgnoreCase) == 0);
                if (dataConnection != null) {
                    connectionSupport = dataConnection.ConnectionSupport;
                    databaseName = snapshotProvider.SchemaName;
                }
            }
        }
        private void UpdateStatusBar() {
            if (Comparison == null || !Comparison.UpdateStatusBar)
                return;
            if (mainView.FocusedRowHandle >= 0) {
                int lineIndex = mainView.GetVisibleIndex(mainView.FocusedRowHandle);
                int parentRowHandle = mainView.GetParentRowHandle(mainView.FocusedRowHandle);
                if (mainView.IsValidRowHandle(parentRowHandle))
                    lineIndex += parentRowHandle;
                int columnIndex = mainView.Columns.IndexOf(mainView.FocusedColumn);
                ServiceManager.StatusBar.SetLineColumnChar(lineIndex + 1, columnIndex + 1, 0);
            }
            else {
                ServiceManager.StatusBar.Clear();
                ServiceManager.StatusBar.SetText(GlossaryRes.Ready);
            }
        }


        private void DoShowProgressBar(object sender, EventArgs e) {
            // A completion that arrives after disposal is ignored.
            if (IsDisposed)
                return;
            ShowProgressBar(false);
            // A connection removed during the run is handled only now that the operation has
            // ended.
            ResetRemovedConnections();

            ComparisonOperation operation = sender as ComparisonOperation;
            if (operation != null) {
                if (operation.OperationType == ComparisonOperationType.Compare || operation.OperationType == ComparisonOperationType.Describe) {
                    OnComparisonDone(operation);
                    // A cancelled run or one with no successful objects falls back to the empty
                    // view with the matching link text.
                    if (operation.CancelRequested || this.Comparison.Result == null || this.Comparison.Result.SuccessfulObjectsCount == 0) {
                        ShowEmptyControl(true, operation.CancelRequested);
                    }
                    return;
                }
            }
            if (sender == this.Synchronization) {
                OnSynchronizationDone(sender as DatabaseSynchronization<TComparisonObject>);
            }
        }

        private void ResetRemovedConnections() {
            if (!connectionRemoved) {
                return;
            }
            IDataConnectionService connectionService = ServiceManager.GetService<IDataConnectionService>();
            DatabaseMetadataProvider provider = comparison.SourceProvider as DatabaseMetadataProvider;
            if (provider != null && provider.ConnectionSupport != null) {
                // A provider is dropped when its connection is gone or no longer known to the
                // connection service.
                if (provider.ConnectionSupport.DataConnection == null || connectionService.FindConnection(provider.ConnectionSupport.DataConnectionModel, null) == null) {
                    comparison.SourceProvider = null;
                }
            }
            provider = comparison.TargetProvider as DatabaseMetadataProvider;
            if (provider != null && provider.ConnectionSupport != null) {
                if (provider.ConnectionSupport.DataConnection == null || connectionService.FindConnection(provider.ConnectionSupport.DataConnectionModel, null) == null) {
                    comparison.TargetProvider = null;
                }
            }
            connectionRemoved = false;
        }

        private void SetWaitCursor(bool wait) {
            this.Cursor = wait ? Cursors.WaitCursor : Cursors.Default;
        }

        private void SetIncludeInScriptForSelectedRow(bool include, int rowHandle) {
            if (mainView.IsDataRow(rowHandle)) {
                DataRow row = mainView.GetDataRow(rowHandle);
                SetIncludeInScript(rowHandle, include, false);
                // AcceptChanges keeps the row's state unchanged after the include value is edited.
                row.AcceptChanges();
                return;
            }
            if (mainView.IsGroupRow(rowHandle)) {
                // Group rows recurse into each child, so nested groups are covered down to their
                // data rows.
                int childRowsCount = mainView.GetChildRowCount(rowHandle);
                for (int i = 0; i < childRowsCount; i++) {
                    SetIncludeInScriptForSelectedRow(include, mainView.GetChildRowHandle(rowHandle, i));
                }
            }
        }

        private void MainView_DoubleClick(object sender, EventArgs e) {
            OnMainViewDoubleClick();
        }

        private void mainView_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
                // A pending delayed update runs at once, so the details match the clicked row
                // before the menu appears.
                if (this.updateTimer.Enabled) {
                    UpdateTimer_Tick(this.updateTimer, EventArgs.Empty);
                }
                if(e.Button == MouseButtons.Right && grid.CanShowMenu) {
                    ShowMainGridContextMenu(Cursor.Position);
                }
            }
        }

        private void ShowMainGridContextMenu(Point screenLocation) {
            FocusMainGrid();
            int[] selectedRows = mainView.GetSelectedRows();
            var list = new List<IComparisonObject>();
            foreach (int row in selectedRows) {
                var dataRow = mainView.GetDataRow(row);
                // An object is added only while the focused row is a data row, so with a group row
                // focused the popup gets an empty list.
                if (dataRow != null && mainView.IsDataRow(mainView.FocusedRowHandle)) {
                    list.Add((IComparisonObject)dataRow["Object"]);
                }
            }
            ServiceManager.CommandBars.ShowPopup(screenLocation, list, this.popupProvider);
        }

        private void mainView_KeyUp(object sender, KeyEventArgs e) {

            if (e.KeyCode == Keys.Apps) {
                // For the menu key, the x position is the sum of the widths of the visible columns
                // left of the focused one; for example widths 100 and 80 before the focused column
                // give 180, with y at the grid's top edge.
                int left = 0;
                if (mainView.FocusedColumn != null) {
                    for (int i = 0; i < mainView.FocusedColumn.VisibleIndex; i++) {
                        left += mainView.GetVisibleColumn(i).VisibleWidth;
                    }
                }
                ShowMainGridContextMenu(grid.PointToScreen(new Point(left, 0)));
            }
        }

        private void MainView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            OnMainViewFocusedRowChanged(e);
        }

        private void MainView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            // The selection list is rebuilt only when the focused row maps to a data-source row;
            // otherwise it is just cleared. Document must be non-null here.
            bool needFullUpdate =
                mainView.GetDataSourceRowIndex(mainView.FocusedRowHandle) >= 0;

            if (Document.SelectedObjects != null) {
                Document.SelectedObjects.Clear();
            }
            if (needFullUpdate) {
                var index = mainView.GetSelectedRows();
                if (Document.SelectedObjects == null) {
                    Document.SelectedObjects = new System.Collections.Generic.List<IComparisonObject>();
                }
                for (int i = 0; i < index.Length; i++) {
                    // Group rows are skipped; each data row's object is read from gridContent
                    // through its data-source index.
                    if (this.mainView.IsGroupRow(index[i])) continue;
                    Document.SelectedObjects.Add((TComparisonObject)gridContent.Rows[mainView.GetDataSourceRowIndex(index[i])]["Object"]);
                }
            }
            OnMainViewSelectionChanged(e);
        }

        private void MainView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e) {
            if (e.Exception != null) {
                // Row validation errors are reported through the shell and the grid is told to
                // ignore them.
                e.ExceptionMode = ExceptionMode.Ignore;
                ServiceManager.HandleException(this, e.Exception);
            }
        }

        private void MainView_RowCountChanged(object sender, EventArgs e) {
            // Details refresh immediately on row count changes, but only when the grid is bound
            // and the table has rows.
            if (mainView.DataSource == null || gridContent.Rows.Count == 0) {
                return;
            }
            UpdateTimer_Tick(updateTimer, EventArgs.Empty);
        }

        private void mainView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            OnMainViewFocusedColumnChanged(sender, e);
        }

        private void OnGenerateComparisonReportUpdate(ICommand command, ref CommandStatus status, object instance) {
            command.Visible = true;
            command.Enabled = CanGenerateComparisonReport;
        }

        private void OnGenerateComparisonReport(ICommand command, ref CommandStatus status, object instance) {
            GenerateComparisonReport();
        }

        private void view_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            OnCustomColumnSort(e);
        }

        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
            GetToolTipInfo(e);
        }

        private void refreshLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e) {
            if (e.MouseArgs.Button == MouseButtons.Left) {
                // Link values may come quoted, so quotes are trimmed before matching "restart"
                // (refresh) or "change" (properties wizard).
                string link = e.Link.Trim('"');
                if (link == "restart") {
                    Refresh();
                    return;
                }
                if (link == "change") {
                    ChangeProperties();
                }
            }
        }

        private void ComparisonControl_VisibleChanged(object sender, EventArgs e) {
            this.OnResize(null);
        }

        private void UpdateTimer_Tick(object sender, EventArgs e) {
            // The timer is stopped first, so each restart produces one update.
            updateTimer.Stop();
            UpdateDetails();
        }

        private void ConnectionService_ConnectionRemoved(object sender, Devart.SytaTor.ConnectionEventArgs e) {
            if (comparison != null) {
                // Only removals of a connection used by either provider matter. A running
                // comparison or synchronization is cancelled and the reset waits for its
                // completion; when idle, the providers are reset right away.
                if (UsesConnection(true, e.Connection) || UsesConnection(false, e.Connection)) {
                    connectionRemoved = true;
                    if (comparison.IsRunning) {
                        comparison.Cancel();
                        return;
                    }
                    if (synchronization != null && !synchronization.IsDone) {
                        synchronization.Cancel();
                        return;
                    }
                    ResetRemovedConnections();
                }
            }
        }

        private bool UsesConnection(bool source, IDataConnection connection) {
            DatabaseMetadataProvider provider = (source ? comparison.SourceProvider : comparison.TargetProvider) as DatabaseMetadataProvider;
            // The connection is matched by reference against each database provider's current
            // connection.
            return provider != null && provider.ConnectionSupport != null && provider.ConnectionSupport.DataConnection == connection;
        }
        #region Sheet Page Commands
        private void sheetPage_Closed(object sender, EventArgs e) {
            // Closing the separate window returns the panel to the lower split panel, shows both
            // panels and resets the layout button.
            panelDetails.Parent = splitContainer.Panel2;
            splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            detailsToolbar.UpdateLayoutButton(true);
            this.sheetPage = null;
        }
        private void OnDetailsSepareteLayoutClick(ICommand command, ref CommandStatus status, object instance) {
            OnDetailsLayoutClick();
        }

        private void OnDetailsSeparateLayoutUpdate(ICommand command, ref CommandStatus status, object instance) {
            // Offered only while the details panel is in the lower split panel and no separate
            // window exists.
            command.Visible = command.Enabled = this.sheetPage == null && this.splitContainer != null && this.splitContainer.Panel2.Controls.Contains(this.PanelDetails);
        }
        #endregion

        #region Command handlers
        private void OnRefreshUpdate(ICommand command, ref CommandStatus status, object instance) {
            command.Enabled = CanRefresh();
        }

        private void OnStopUpdate(ICommand command, ref CommandStatus status, object instance) {
            // Stop is enabled for a running comparison or for a synchronization still in its start
            // thread, as long as cancellation has not already been requested.
            command.Enabled = (this.Comparison != null && this.Comparison.IsRunning && !this.Comparison.IsCancelRequested) ||
                (this.Synchronization != null && this.Synchronization.IsInStartThread && !this.Synchronization.CancelRequested);
        }

        private void OnSynchronizeUpdate(ICommand command, ref CommandStatus status, object instance) {
            this.SynchronizeUpdate(command);
        }
        #endregion
        #region Command handlers

        private void OnChangeComparisonUpdate(ICommand command, ref CommandStatus status, object instance) {
            if (isUnknownProvider) {
                command.Enabled = false;
                return;
            }
            if (this.Comparison == null) {
                command.Enabled = true;
                return;
            }
            else {
                // With a comparison present, changing is allowed only while no comparison runs, no
                // load is in progress and no synchronization is in its start thread.
                command.Enabled = !this.Comparison.IsRunning && !updating;
                if (command.Enabled && this.Synchronization != null) {
                    command.Enabled = !this.Synchronization.IsInStartThread;
                }
            }
        }

        private void OnChangeProperties(ICommand command, ref CommandStatus status, object instance) {
            ChangeProperties();
        }

        private void OnRefresh(ICommand command, ref CommandStatus status, object instance) {
            Refresh();
        }

        private void OnSynchronize(ICommand command, ref CommandStatus status, object instance) {
            // Synchronizing during a running comparison throws; CanSynchronize can veto the run in
            // derived classes.
            if (this.Comparison.IsRunning) {
                throw new InvalidOperationException();
            }
            if (CanSynchronize())
                DoSynchronize(false);
        }

        private void OnStop(ICommand command, ref CommandStatus status, object instance) {
            // Cancellation goes through the presenter of the current run.
            this.progressViewPresenter.Cancel();
        }

        private void OnExcludeSelected(ICommand command, ref CommandStatus status, object instance) {
            ApplyIncludeInScript(false);
        }

        private void OnIncludeSelected(ICommand command, ref CommandStatus status, object instance) {
            ApplyIncludeInScript(true);
        }

        private bool ApplyIncludeInScripSelectedRows(bool include) {
            bool enabled = false;
            int[] rowHandles = this.mainView.GetSelectedRows();

            // For data rows, any row that cannot be changed disables the command and ends the
            // scan; otherwise the flag is overwritten by each row, so the last data row decides.
            // For example, an included row then an excluded row with include true gives false.
            for (int i = 0; i < rowHandles.Length; i++) {
                if (mainView.IsDataRow(rowHandles[i])) {
                    DataRow row = mainView.GetDataRow(rowHandles[i]);
                    if (!this.IsRowCanBeIncludedInScript(row)) {
                        enabled = false;
                        break;
                    }
                    else {
                        enabled = IsRowIncludedInScript(row) == include;
                    }
                }
                else if (mainView.IsGroupRow(rowHandles[i])) {
                    // For a group, the first child whose state differs in the requested way
                    // enables the command and ends that group's scan.
                    int childRowsCount = mainView.GetChildRowCount(rowHandles[i]);
                    for (int j = 0; j < childRowsCount; j++) {
                        DataRow row = mainView.GetDataRow(mainView.GetChildRowHandle(rowHandles[i], j));
                        if (!this.IsRowCanBeIncludedInScript(row)) {
                            enabled = false;
                        }
                        else {
                            enabled |= IsRowIncludedInScript(row) == include;
                        }
                        if (enabled) {
                            break;
                        }
                    }
                }
            }
            return enabled;
        }

        private void OnExcludeSelectedUpdate(ICommand command, ref CommandStatus status, object instance) {
            // Exclude passes true, so it is enabled when selected rows are currently included;
            // Include passes false and is enabled for excluded rows.
            command.Enabled = ApplyIncludeInScripSelectedRows(true);
        }

        private void OnIncludeSelectedUpdate(ICommand command, ref CommandStatus status, object instance) {
            command.Enabled = ApplyIncludeInScripSelectedRows(false);
        }
        #endregion

        #region ProgressPresenter Methods
        private void Operation_Done(object sender, EventArgs e) {
            // Synchronization handlers are removed when it finishes, so the next DoSynchronize can
            // attach them again without stacking; comparison handlers stay attached through the
            // Comparison setter.
            if (sender == synchronization) {
                synchronization.Done -= Operation_Done;
                synchronization.Failed -= Operation_Failed;
                synchronization.Progress -= Operation_Progress;
                synchronization.Output -= Operation_Output;
                if (synchronization.SupportsDetailedProgress) {
                    synchronization.OperationProgress -= Operation_OperationProgress;
                }
                synchronization.Error -= Operation_Error;
            }
            DoShowProgressBar(sender, e);
        }

        private void Operation_Failed(object sender, AsyncExceptionEventArgs e) {
            ProcessSynchronizationException(sender, e);
        }

        private void Operation_Error(object sender, ComparisonErrorEventArgs e) {
            // Progress pauses while the error is processed and resumes afterwards; the returned
            // flag keeps the ignore-errors choice for later errors.
            progressViewPresenter.Pause();
            ignoreErrors = CompareUtils.ProcessError(e, this, this.Document, ignoreErrors);
            progressViewPresenter.Resume();
        }

        private void Operation_Output(object sender, OutputMessageEventArgs e) {
            OutputMessageInternal(e.MessageType, e.Message, e.IsGroupMessage);
        }

        private void Operation_Progress(object sender, ProgressEventArgs e) {
            progressViewPresenter.Progress(e);
        }

        private void Operation_OperationProgress(object sender, ComparisonProgressEventArgs e) {
            ShowProgressViewNonMainThread(sender, e);
        }

        private void ProcessSynchronizationException(object sender, AsyncExceptionEventArgs e) {
            // Failures are dropped when the document has no window, except under Autotest.
            if (!ServiceManager.Features.IsAvailable("Autotest") && (this.Document == null || this.Document.Window == null)) {
                return;
            }
            Tracer.WriteException(e.Exception);
            // A derived class can consume the exception; otherwise the shell reports it, and a
            // synchronization failure also shows a message box unless the control is being
            // disposed.
            if (HandleException(this, e.Exception)) {
                return;
            }
            ServiceManager.HandleException(this, e.Exception);
            if (!needToClose && e.AsyncOperation == this.Synchronization) {
                ServiceManager.Messages.ShowError(this, CompareSR.ComparisonSyncFailed);
                Tracer.WriteErrorLine(CompareSR.ComparisonSyncFailed);
            }
            if (this.Document != null) {
                Tracer.WriteInfoLine("{0} (ComparisonControl): Comparison/Synchronization operation failed.", this.Document.Name);
            }
        }
        #endregion
        private void ShowWaitCursor(bool wait) {
            // Showing keeps a handle to the overlay; Close clears that handle through the
            // reference.
            if (wait) {
                overlayHandle = WaitOverlayControl.Show(this, 300);
                return;
            }
            WaitOverlayControl.Close(ref overlayHandle);
        }

        /// <summary>
        /// Builds the child controls and wires the grid key and mouse events, tooltip, timer, label
        /// hyperlink and arrow button once; the main view's focus and selection events are wired
        /// separately by SubscribeMainViewEvents.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grid = new Devart.SytaTor.DataEditor.XtraGrid.DataEditorGridControl();
            this.tooltipController = new DToolTipController(this.components);
            this.pbFilter = new System.Windows.Forms.PictureBox();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.refreshLabel = new Devart.Shell.UI.XtraEditors.DLabelControl();
            this.panelDetails = new ComparisonControl<TComparisonObject>.OverridePanel(this);
            this.panelTop = new Devart.SytaTor.Compare.UI.ComparisonControlTopPanel<TComparisonObject>();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.CurrentPageOffset = 0;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditImmediatelly = false;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.PopupMenu = null;
            this.grid.Size = new System.Drawing.Size(1000, 478);
            this.grid.TabIndex = 0;
            this.grid.ToolTipController = this.tooltipController;
            this.grid.UseDisabledStatePainter = false;
            this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mainView_KeyUp);
            this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainView_MouseUp);
            // 
            // tooltipController
            // 
            this.tooltipController.AutoPopDelay = 4000;
            this.tooltipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // pbFilter
            // 
            this.pbFilter.BackColor = System.Drawing.Color.Transparent;
            this.pbFilter.Enabled = false;
            this.pbFilter.Location = new System.Drawing.Point(10, 3);
            this.pbFilter.Name = "pbFilter";
            this.pbFilter.Size = new System.Drawing.Size(100, 50);
            this.pbFilter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbFilter.TabIndex = 0;
            this.pbFilter.TabStop = false;
            this.pbFilter.EnabledChanged += new System.EventHandler(this.pbFilter_EnabledChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Location = new System.Drawing.Point(0, 72);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.splitContainer.Panel1.Controls.Add(this.grid);
            this.splitContainer.Panel2.Controls.Add(this.panelDetails);
            this.splitContainer.Panel1.MinSize = 60;
            this.splitContainer.Panel2.MinSize = 85;
            this.splitContainer.Size = new System.Drawing.Size(1000, 728);
            this.splitContainer.SplitterPosition = 478;
            this.splitContainer.TabIndex = 1;
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 50;
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // refreshLabel
            // 
            this.refreshLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.refreshLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refreshLabel.Name = "refreshLabel";
            this.refreshLabel.TabIndex = 2;
            this.refreshLabel.Visible = false;
            this.refreshLabel.AllowHtmlString = true;
            this.refreshLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.refreshLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.refreshLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.refreshLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.refreshLabel_HyperlinkClick);
            // 
            // PanelTop
            // 
            this.PanelTop.Name = "pnTop";
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.PanelTop.Size = new System.Drawing.Size(1000, 67);
            this.PanelTop.TabIndex = 3;
            this.PanelTop.Visible = false;
            this.PanelTop.ArrowButtonClick += new System.EventHandler(this.panelTop_ArrowButtonClick);
            // 
            // panelDetails
            // 
            this.panelDetails.Name = "pnDetails";
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ComparisonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.refreshLabel);
            this.Controls.Add(this.PanelTop);
            this.Name = "ComparisonControl";
            this.Size = new System.Drawing.Size(1000, 800);
            this.VisibleChanged += new System.EventHandler(this.ComparisonControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected virtual void OnFilterChanged(object sender, EventArgs e) {
            // Reapplies the filter state and marks the document modified; Document must be
            // non-null here.
            ApplyFilter();
            this.Document.SetModified(true);
        }

        private void panelTop_ArrowButtonClick(object sender, EventArgs e) {
            CommandStatus status = CommandStatus.Failed;
            // The arrow button runs synchronization through the command handler; a null command is
            // passed, and OnSynchronize does not read it.
            OnSynchronize(null, ref status, null);
        }

        /// <summary>
        /// Details panel that can be docked as a separate tool window and forwards commands to its owner.
        /// </summary>
        private class OverridePanel : System.Windows.Forms.Panel, ICommandTarget, IShortcutContextProvider, IToolWindowControl, IUIContextProvider {
            /// <summary>
            /// The owning comparison control; commands and the shortcut context go to it, so the
            /// docked panel behaves like the main view.
            /// </summary>
            private readonly ICommandTarget owner;
            private IToolWindow window;

            public OverridePanel(ICommandTarget owner) {
                this.owner = owner;
            }

            public IToolWindow Window {
                get { return window; }
                set { window = value; }
            }

            public Size FloatingSize {
                // A separate floating window always opens at 640 by 480.
                get { return new Size(640, 480); }
            }

            public IEnumerable<string> Contexts {
                get { return null; }
            }

            /// <summary>
            /// The size is fixed, so the accessors ignore subscribers.
            /// </summary>
            public event EventHandler FloatingSizeChanged {
                add { }
                remove { }
            }

            public string ShortcutContext {
                get { return ((IShortcutContextProvider)owner).ShortcutContext; }
            }

            /// <summary>
            /// Commands raised in the docked window run on the owner, including its popup provider
            /// routing.
            /// </summary>
            public CommandStatus InvokeCommand(ICommand command, object instance) {
                return owner.InvokeCommand(command, instance);
            }

            public CommandStatus UpdateCommand(ICommand command, object instance) {
                return owner.UpdateCommand(command, instance);
            }
        }

        #endregion

    }
}
