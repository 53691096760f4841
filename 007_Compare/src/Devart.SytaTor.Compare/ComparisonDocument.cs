/*
 * Hosts a database comparison, either schema or data, as a shell document whose single "Compare"
 * view is a ComparisonControl resolved from the IoC container. Opening a file is deferred: Load
 * only records the path, OnActivate starts a short one-shot timer, and its handler reads the XML
 * through LoadFromFile into the control. Saving goes the other way through CheckSaveValidity and
 * SaveToFile, then clears the modified flag. SetModified raises UpdatePreview unless the loading
 * flag set by SetLoaded is on, and the preview properties build a synchronization script only for
 * schema synchronizations. The document also forwards errors to the shell error list, reports the
 * connections it uses and writes a cache file for restore.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Document;


namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// The type argument decides, in the constructor, which icon and which single file filter the
    /// document uses; schema comparisons get the scomp filter and everything else the dcomp filter.
    /// </summary>
    public class ComparisonDocument<TComparisonObject> : Document, IPersistFileFormat, IErrorProvider, IScriptPreviewProvider,
        IComparisonDocument, IDataConnectionUser, IPersistProjectOptions, IRestorableDocument
        where TComparisonObject : class, IComparisonObject
    {
        /// <summary>
        /// Path queued by Load and consumed by the timer handler, which sets it back to null
        /// whether or not loading succeeded; null means no file is pending.
        /// </summary>
        private string fileToLoad;

        /// <summary>
        /// Factory id passed to the constructor and exposed unchanged by both DocumentFactoryId and
        /// Provider.
        /// </summary>
        private Guid provider;

        /// <summary>
        /// The only entry GetFormatList returns, so the save dialog offers exactly one format.
        /// </summary>
        private readonly string fileFilter;

        /// <summary>
        /// Backing value for Modified; it changes only through SetModified, which also notifies the
        /// base class.
        /// </summary>
        private bool modified;

        /// <summary>
        /// One-shot 30 ms timer used to defer file loading until after activation.
        /// </summary>
        private readonly Timer fileLoadingTimer;

        /// <summary>
        /// Guard for the timer handler: OnActivate sets it to MaxValue so the next signal passes,
        /// and the handler then sets it to the current time, so any signal stamped later than that
        /// returns without loading again.
        /// </summary>
        private DateTime fileLoadingTime;

        private readonly IIocContainer container;

        /// <summary>
        /// Read once at construction; when false, all three preview properties return an empty
        /// string.
        /// </summary>
        private readonly bool schemaComparerAvailable;
        private string fileName;

        private ComparisonControl<TComparisonObject> comparisonControl;

        public Guid DocumentFactoryId
        {
            get { return provider; }
        }

        public ComparisonDocument(IIocContainer container, string moniker, Guid provider, IDocumentData docData) : base(docData)
        {
            Tracer.WriteInfoLine("ComparisonDocument: Create.");
            this.container = container;
            schemaComparerAvailable = ServiceManager.Features.IsAvailable("SchemaComparer");

            if (typeof(TComparisonObject) == typeof(SchemaComparisonObject))
            {
                ImageId = 1830;
                fileFilter = CompareSR.ScompFileFilter;
            }
            else
            {
                ImageId = 1831;
                fileFilter = CompareSR.DcompFileFilter;
            }
            // Setting FileName also sets Moniker, so the moniker and file name start out equal.
            FileName = moniker;
            this.provider = provider;
            Name = moniker;

            // The view name "Compare" has to match the name CreateViewControl checks and the
            // InitialView set below, otherwise the base implementation would supply the control.
            var docView = new DocumentView(this, "Compare", GlossaryRes.Design, "Compare", "Comparison", -1);

            RegisterView(docView);

            ComparisonControl = container.Resolve<ComparisonControl<TComparisonObject>>();
            // Both handlers end up hooking Done on the new comparison or synchronization, so every
            // finished operation raises an "IsDone" property change on this document.
            ComparisonControl.ComparisonChanged += ComparisonControl_ComparisonChanged;
            ComparisonControl.SynchronizationChanged += ComparisonControl_SynchronizationChanged;
            ComparisonControl.DocumentView = docView;
            InitialView = "Compare";

            // With the control as SynchronizingObject, System.Timers marshals Elapsed onto the
            // control's thread, so the handler can touch the control directly.
            fileLoadingTimer = new Timer(30)
            {
                AutoReset = false,
                Enabled = false,
                SynchronizingObject = ComparisonControl
            };
            fileLoadingTimer.Elapsed += fileLoadingTimer_Elapsed;
        }

        /// <summary>
        /// The control is disposed here only when it has no parent; a control that is still
        /// attached to a parent is left in place.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsDisposing = true;
                if (SelectedObjects != null)
                {
                    SelectedObjects.Clear();
                    SelectedObjects = null;
                }

                if (fileLoadingTimer != null)
                    fileLoadingTimer.Dispose();

                if (ComparisonControl != null && ComparisonControl.Parent == null)
                {
                    ComparisonControl.Dispose();
                    ComparisonControl = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the file name of the comparison, also used as the moniker.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                // Ordinal comparison, so a case-only rename still counts as a change; assigning
                // the same string raises no PropertyChanged.
                if (!String.Equals(fileName, value, StringComparison.Ordinal))
                {
                    fileName = value;
                    Moniker = fileName;
                    OnPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Currently loaded comparison
        /// </summary>
        public DatabaseComparison<TComparisonObject> Comparison
        {
            // No comparison is stored on the document itself; reads and writes go straight to the
            // control.
            get { return ComparisonControl.Comparison; }
            set { ComparisonControl.Comparison = value; }
        }
        internal ComparisonControl<TComparisonObject> ComparisonControl
        {
            get { return comparisonControl; }

            private set { comparisonControl = value; }
        }

        public DatabaseSynchronization<TComparisonObject> Synchronization
        {
            get { return ComparisonControl.Synchronization; }
        }

        private bool loading;

        public Guid Provider
        {
            get { return provider; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ComparisonDocument{TComparisonObject}"/> is modified.
        /// </summary>
        /// <value><see langword="true"/> if modified; otherwise, <see langword="false"/>.
        /// </value>
        public override bool Modified
        {
            get { return modified; }
        }

        public override bool CanRedo
        {
            get { return false; }
        }

        public override bool CanUndo
        {
            get { return false; }
        }

        /// <summary>
        /// Passed to WriteUpdateScript by Preview; FullPreviewInfo adds the target object's name
        /// only when it holds exactly one item.
        /// </summary>
        public List<IComparisonObject> SelectedObjects { get; set; }

        public TComparisonObject FocusedObject { get; set; }

        public override IDocumentViewControl CreateViewControl(IDocumentView view)
        {
            return view.Name == "Compare" ? ComparisonControl : base.CreateViewControl(view);
        }

        /// <summary>
        /// Uses by the feature to build 'Save File As' dialog
        /// </summary>
        /// <returns>
        /// An array of strings, each containing the format file
        /// description and file extension for each format of the file supported.</returns>

        public string[] GetFormatList()
        {
            return new[] { fileFilter };
        }

        /// <summary>
        /// Throwing OperationCanceledException is how saving or closing gets vetoed: first when the
        /// control refuses QueryClose, then when a comparison is running or a synchronization is
        /// unfinished (either one not already asked to cancel) and the user answers no to stopping
        /// it.
        /// </summary>
        public override void OnSaving(ref SaveOptions saveOptions)
        {
            Tracer.WriteInfoLine("ComparisonDocument: Closing '{0}'", Moniker);

            if (!ComparisonControl.QueryClose())
                throw new OperationCanceledException();
            base.OnSaving(ref saveOptions);

            bool comparisonInProgress = (ComparisonControl.Comparison != null && ComparisonControl.Comparison.IsRunning
                && !ComparisonControl.Comparison.IsCancelRequested);
            bool syncInProgress = (ComparisonControl.Synchronization != null && !ComparisonControl.Synchronization.IsDone
                                    && !ComparisonControl.Synchronization.CancelRequested);

            if ((comparisonInProgress || syncInProgress)
                && !ServiceManager.Messages.AskQuestion(null, CompareSR.ComparisonDocument_AskStopOperation))
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// The null-conditional call covers a control that Dispose has already released and set to
        /// null.
        /// </summary>
        public override void OnClosing()
        {
            base.OnClosing();
            ComparisonControl?.OnDocumentClosing();

            IErrorListService service = ServiceManager.TryGetService<IErrorListService>();
            if (service != null)
                service.RemoveErrors(this);
        }

        /// <summary>
        /// No file is read here; the path is only queued and the name shown becomes the file-name
        /// part, e.g. "C:\work\a.scomp" gives "a.scomp". Loading happens through the timer started
        /// in OnActivate, which runs right away only if a window already exists.
        /// </summary>
        public override void Load(string moniker)
        {
            Tracer.WriteInfoLine("ComparisonDocument: Load '{0}'", Moniker);
            IsNew = false;

            fileToLoad = moniker;
            Name = Path.GetFileName(moniker);
            
            if (Window != null)
                OnActivate();

            base.Load(moniker);
        }

        /// <summary>
        /// Each activation resets the guard and restarts the timer, so a path queued by Load is
        /// read about 30 ms later on the control's thread.
        /// </summary>
        public override void OnActivate()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(null);

            base.OnActivate();

            fileLoadingTime = DateTime.MaxValue;
            fileLoadingTimer.Start();

            if (ComparisonControl != null)
                ComparisonControl.OnToolWindowActivated();
        }

        /// <summary>
        /// Attempts to save the contents of this object to a specified file
        /// </summary>
        /// <param name="targetFilePath">An absolute path specifying the file to save-to.</param>
        /// <param name="formatIndex">An index of an array of strings, each containing
        /// the format and file description for each supported file save format.</param>
        /// <param name="saveCopy">A Boolean value specifying whether to save the file copy
        /// to a targetFilePath file without making the saved file the current working file.</param>

        public void Save(string targetFilePath, int formatIndex, bool saveCopy)
        {
            Tracer.WriteInfoLine("ComparisonDocument: Save.");

            if (String.IsNullOrEmpty(targetFilePath))
                targetFilePath = FileName;

            bool canSave = false;

            try
            {
                canSave = ComparisonControl.CheckSaveValidity();
            }
            catch (MessageException ex)
            {
                // A MessageException from the validity check is reported to the user and then
                // turned into a cancellation for the caller.
                ServiceManager.HandleException(this, ex);
                throw new OperationCanceledException();
            }

            if (canSave)
                SaveToFile(targetFilePath);

            FileName = targetFilePath;
            Name = Path.GetFileName(targetFilePath);
            IsNew = false;

            SetModified(false);
        }

        public void StartComparison(bool needsDescribe)
        {
            ComparisonControl.ComparisonStart(needsDescribe);
        }

        /// <summary>
        /// The base class is notified only when the value actually changes, but every call with
        /// true raises UpdatePreview again unless a load is in progress.
        /// </summary>
        public override void SetModified(bool modified)
        {
            if (this.modified != modified)
            {
                this.modified = modified;
                base.SetModified(this.modified);
            }
            if (modified && !loading)
                RaiseUpdatePreview();
        }

        /// <summary>
        /// Stores the argument as the loading flag; while it is true, SetModified(true) marks the
        /// document without refreshing the preview.
        /// </summary>
        public void SetLoaded(bool loading)
        {
            this.loading = loading;
        }

        public void NotifySupportContextChanged()
        {
            OnPropertyChanged("SupportContext");
        }
        #region IErrorProvider Members

        /// <summary>
        /// A ScriptLocation value makes the error point at that script's moniker and span; any
        /// other value is cast to IComparisonObject and tied to this document's moniker, so a
        /// non-null value of another type throws InvalidCastException.
        /// </summary>
        public IError AddError(ErrorCategory category, string description, string moniker, object value)
        {
            ComparisonError error;
            ScriptLocation location = value as ScriptLocation;
            if (location != null)
                error = new ComparisonError(this, category, description, location.Moniker, location.Span);
            else
                error = new ComparisonError(this, category, description, Moniker, (IComparisonObject) value);

            ServiceManager.ErrorList.Add(error);
            return error;
        }

        /// <summary>
        /// Brings the document window forward first if it is not the active one, then lets the
        /// control locate the error.
        /// </summary>
        public void NavigateToError(IError error)
        {
            if (ComparisonControl == null || ComparisonControl.IsDisposed)
                return;

            if (Window != null && ServiceManager.Windows.ActiveWindow != Window)
                Window.Show();

            ComparisonControl.OpenError(error);
        }

        public void OnRemoveError(IError error)
        {
        }

        public virtual bool CanNavigate(IError error)
        {
            return ComparisonControl.IsErrorValid(error);
        }
        #endregion
        #region Implementation of IScriptPreviewProvider

        /// <summary>
        /// Builds the script from a fresh options object seeded with the synchronization's options.
        /// Quoting follows the comparison's setting, while backup, the script header and the single
        /// transaction are turned off and both databases are synchronized, so the preview never
        /// depends on those user choices.
        /// </summary>
        public string Preview
        {
            get
            {
                if (!schemaComparerAvailable)
                    return String.Empty;

                SchemaSynchronization schemaSynchronization = null;
                if (ComparisonControl != null && ComparisonControl.Comparison != null)
                    schemaSynchronization = ComparisonControl.Synchronization as SchemaSynchronization;

                if (schemaSynchronization == null)
                    return String.Empty;

                SchemaComparisonOptions options = new SchemaComparisonOptions(container);
                if (schemaSynchronization.Options != null)
                    schemaSynchronization.Options.CopyTo(options);
                if (options.IsOptionSupported("QuoteObjectNames"))
                    options.SetValue("QuoteObjectNames", ComparisonControl.Comparison.Options.GetValue("QuoteObjectNames"));
                if (options.IsOptionSupported("BackupDatabase"))
                    options.SetValue("BackupDatabase", false);
                options.SetValue("GenerateScriptHeader", false);
                options.SetValue("SynchronizeType", SynchronizeType.SynchronizeBothDatabases);
                options.SetValue("ExecuteAsSingleTransaction", false);

                // The invariant culture keeps numbers and dates in the script independent of the
                // user's locale.
                using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
                {
                    schemaSynchronization.WriteUpdateScript(writer, SelectedObjects, options);
                    return writer.ToString();
                }
            }
        }

        public string FullPreviewInfo
        {
            get
            {
                if (!schemaComparerAvailable)
                    return String.Empty;

                SchemaSynchronization schemaSynchronization = null;
                if (ComparisonControl != null && ComparisonControl.Comparison != null)
                    schemaSynchronization = ComparisonControl.Synchronization as SchemaSynchronization;

                if (schemaSynchronization == null)
                    return String.Empty;

                // With exactly one selected object the caption becomes "caption - target name";
                // the cast assumes the selection holds schema comparison objects.
                if (SelectedObjects != null && SelectedObjects.Count == 1)
                    return String.Format("{0} - {1}", CompareSR.SchemaComparisonPreviewWindow,
                        ((SchemaSynchronization)schemaSynchronization).GetTargetObjectFullName(
                            (SchemaComparisonObject)SelectedObjects[0]));
                else
                    return CompareSR.SchemaComparisonPreviewWindow;
            }
        }

        public string PreviewInfo
        {
            get
            {
                if (!schemaComparerAvailable)
                    return String.Empty;

                SchemaSynchronization schemaSynchronization = null;
                if (ComparisonControl != null && ComparisonControl.Comparison != null)
                    schemaSynchronization = ComparisonControl.Synchronization as SchemaSynchronization;

                if (schemaSynchronization != null)
                    return CompareSR.SchemaComparisonPreviewWindow;
                return String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// While true, RaiseUpdatePreview does nothing, whatever SetModified requests.
        /// </summary>
        internal bool SuppressPreviewUpdate { get; set; }

        internal bool Updating { get; set; }

        internal void ExternalSetModified()
        {
            SetModified(true);
        }

        internal void RaiseUpdatePreview()
        {
            if (!SuppressPreviewUpdate && UpdatePreview != null)
                UpdatePreview(this, EventArgs.Empty);
        }

        public event EventHandler UpdatePreview;

        /// <summary>
        /// The explicit setter casts, so assigning a comparison of another element type throws
        /// InvalidCastException.
        /// </summary>
        IStorageComparison IComparisonDocument.Comparison
        {
            get
            {
                return Comparison;
            }
            set
            {
                Comparison = (DatabaseComparison<TComparisonObject>)value;
            }
        }

        #region IPersistProjectOptions Members
        /// <summary>
        /// Nothing is read and success is reported; SaveProjectOptions writes only a placeholder
        /// "Stub" element containing "True".
        /// </summary>
        public bool LoadProjectOptions(XmlTextReader reader)
        {
            return true;
        }

        public bool SaveProjectOptions(XmlTextWriter writer)
        {
            writer.WriteStartElement("Stub");
            writer.WriteString("True");
            writer.WriteEndElement();
            return true; 
        }
        #endregion

        #region IDataConnectionUser Members

        /// <summary>
        /// A new list is built on each read, holding zero to two connections: only sources or
        /// targets that are DatabaseMetadataProvider instances contribute, in source-then-target
        /// order.
        /// </summary>
        public IList<IDataConnection> UsedConnections
        {
            get
            {
                IList<IDataConnection> list = new List<IDataConnection>();

                if (Comparison == null)
                    return list;

                DatabaseMetadataProvider sourceProvider = Comparison.SourceProvider as DatabaseMetadataProvider;
                if (sourceProvider != null)
                    list.Add(sourceProvider.ConnectionSupport.DataConnection);

                DatabaseMetadataProvider targetProvider = Comparison.TargetProvider as DatabaseMetadataProvider;
                if (targetProvider != null)
                    list.Add(targetProvider.ConnectionSupport.DataConnection);

                return list;
            }
        }

        #endregion

        #region IRestorableDocument

        /// <summary>
        /// An existing original file is preferred and goes through the deferred Load path;
        /// otherwise the cache file is read into the control at once. No task is returned in either
        /// case.
        /// </summary>
        Task IRestorableDocument.RestoreDocument(string moniker, string cacheFile)
        {
            if (File.Exists(moniker))
            {
                Load(moniker);
            }
            else if (File.Exists(cacheFile))
            {
                LoadFromFile(cacheFile);
            }
            return null;
        }

        /// <summary>
        /// Only a new document with a valid comparison writes the cache file, but the result is
        /// IsNew either way.
        /// </summary>
        bool IRestorableDocument.SaveForRestore(string cacheFile)
        {
            if (IsNew && ComparisonControl.IsValidComparison)
                SaveToFile(cacheFile);

            return IsNew;
        }

        #endregion IRestorableDocument

        /// <summary>
        /// Writes UTF-8 XML with indentation and overwrites any existing file at that path.
        /// </summary>
        private void SaveToFile(string filename)
        {
            using (XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                ComparisonControl.SaveToXml(writer, false);
            }
        }

        /// <summary>
        /// A cancellation from LoadFromXml yields false, while any other exception propagates to
        /// the caller; the reader is closed in every case. A null XmlResolver keeps the reader from
        /// fetching external resources referenced by the file.
        /// </summary>
        private bool LoadFromFile(string filename)
        {
            bool loaded = true;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(filename, new StreamReader(filename)) { WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null };
                ComparisonControl.LoadFromXml(reader);
            }
            catch (OperationCanceledException)
            {
                loaded = false;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return loaded;
        }


        /// <summary>
        /// Runs on the control's thread through the timer's SynchronizingObject; the time check
        /// skips signals raised after a load has already taken place for this activation.
        /// </summary>
        private void fileLoadingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (fileLoadingTime < e.SignalTime)
                return;

            fileLoadingTimer.Stop();
            fileLoadingTime = DateTime.Now;

            if (fileToLoad != null)
            {
                // Only a successful load that leaves a valid comparison clears the modified flag
                // and takes over the loaded path as FileName.
                if (LoadFromFile(fileToLoad) && ComparisonControl.IsValidComparison)
                {
                    SetModified(false);
                    FileName = fileToLoad;
                }

                fileToLoad = null;
            }
        }

        void ComparisonControl_SynchronizationChanged(object sender, EventArgs e)
        {
            // Each new synchronization gets the same Done handler as comparisons.
            ComparisonControl.Synchronization.Done += Comparison_Done;
        }

        void ComparisonControl_ComparisonChanged(object sender, EventArgs e)
        {
            if (ComparisonControl.Comparison != null)
                ComparisonControl.Comparison.Done += Comparison_Done;
        }

        /// <summary>
        /// Shared by comparisons and synchronizations; it only signals listeners to re-read the
        /// done state.
        /// </summary>
        private void Comparison_Done(object sender, AsyncOperationEventArgs e)
        {
            OnPropertyChanged("IsDone");
        }
    }
}
