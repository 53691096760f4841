/*
 * Backs a WinForms dialog that exports a data source (a database connection, a scripts folder or a
 * snapshot file) to a scripts folder or a snapshot file. The user's choices live in a
 * DataSourceExportModel, and the constructor wires the form's buttons and path editor to handlers
 * here. Changing the source type rebuilds the list of allowed destinations. A destination path is
 * derived from a file-name-safe form of the database name until the user edits the path. On OK the
 * source and destination are checked, a DataSourceExport is resolved from the container, its
 * events are subscribed, progress is shown and the export starts; its Done event hides progress
 * and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare {

  /// <summary>
  /// Derived classes can override validation (IsValidViewModel, CheckSource,
  /// CheckDestinationFolder, CheckDestinationSnapshot), the supported storage types and the stage
  /// descriptions shown during export.
  /// </summary>
  public class DataSourceExportViewModel : ViewModelBase {

    protected DataSourceExportForm view;

    private readonly DataSourceExportModel model;
    /// <summary>
    /// The source list is fixed at construction, while the destination list is rebuilt in
    /// RefreshDestinationTypes because SupportedDestinations depends on the current SourceType.
    /// </summary>
    private readonly List<StorageTypeItem> sourceTypesSource;
    private List<StorageTypeItem> destinationTypesSource;

    private string safeDatabaseName;
    /// <summary>
    /// Set when the user types in the path editor or picks a different file in the save dialog;
    /// while set, database changes no longer rename the destination path. SetDestinationType clears
    /// it.
    /// </summary>
    private bool destinationTextChanged = false;
    private string caption;
    private string defaultSnapshotPath = null;
    private string defaultScriptFolderPath = null;
    /// <summary>
    /// Lazily cloned option group edited through the folder structure dialog; it is applied to the
    /// export only for folder destinations and only once the dialog has been opened.
    /// </summary>
    private ScriptsFolderSynchronizationOptionGroup currentSetting;
    private bool isDecriptionSupported;
    private IIocContainer container;

    private DataSourceExport exportProcess;
    /// <summary>
    /// Last progress stage seen; HideProgress resets it to Connect so the next export shows the
    /// operation label again when its first non-Connect stage arrives.
    /// </summary>
    private ProcessType currentStage;
    /// <summary>
    /// Builds both type lists before the form events are hooked; the combo boxes themselves are
    /// filled only through RefillDestinationComboboxSource. UpdateSafeDatabaseName runs last so a
    /// database already set on the model yields a safe name.
    /// </summary>
    public DataSourceExportViewModel(DataSourceExportModel model, DataSourceExportForm view, IIocContainer container) {
      this.model = model;
      this.view = view;
      this.Container = container;
      // SupportedDestinations is read here with whatever SourceType the model already holds.
      sourceTypesSource = new List<StorageTypeItem>(StorageTypeItem.GetLocalizedItems(SupportedSources));
      destinationTypesSource = new List<StorageTypeItem>(StorageTypeItem.GetLocalizedItems(SupportedDestinations));
      SubscribeViewEvents();
      Caption = CompareSR.DataSourceExportForm_ScriptSnapshot_Text;
      UpdateSafeDatabaseName();
    }

    #region Properties
    public DataSourceExportModel Model {
      get { return model; }
    }

    public virtual IDataConnectionSupport Connection {
      get { return model.Connection; }
      set {
        // Reference comparison means assigning the same connection again neither raises
        // notifications nor revalidates. The validation task is not awaited, so the setter returns
        // before validation finishes.
        if (!ReferenceEquals(model.Connection, value)) {
          model.Connection = value;
          if (value != null)
            Database = value.Database;
          OnPropertyChanged("Connection");
          OnPropertyChanged("DataConnection");
          ValidateViewModelAsync();
        }
      }
    }

    [Bindable(true)]
    public IDataConnection DataConnection {
      get { return Connection?.DataConnection; }
      // Goes through Connection, so both properties are announced and validation runs once per
      // change.
      set { Connection = value is null ? null : value.ConnectionSupport; }
    }

    [Bindable(true)]
    public string Database {
      get { return model.Database; }
      set {
        // Null or empty values are ignored, so the database cannot be cleared here. A real change
        // refreshes the safe name and, unless the user edited the path, renames the destination
        // after it.
        if (model.Database != value && !value.IsNullOrEmpty()) {
          model.Database = value;
          UpdateSafeDatabaseName();
          UpdateDestinationPathIfChanged();
          OnPropertyChanged("Database");
        }
      }
    }

    public string SafeDatabaseName {
      get { return safeDatabaseName; }
      private set { safeDatabaseName = value; }
    }

    [Bindable(true)]
    public bool DecryptObjects {
      get { return model.DecryptObjects; }
      set {
        if (model.DecryptObjects != value) {
          model.DecryptObjects = value;
          OnPropertyChanged("DecryptObjects");
        }
      }
    }

    [Bindable(true)]
    public bool CanDecryptObjects {
      // Derived from decryption support and the source type; the setter discards values, and
      // OnUpdateOptionsVisibility re-announces the flag.
      get { return IsDecriptionSupported && (SourceType == StorageTypes.DbDataStorage); }
      set { }
    }

    [Bindable(true)]
    public bool IncludeData {
      get { return model.IncludeData; }
      set {
        if (model.IncludeData != value) {
          model.IncludeData = value;
          OnPropertyChanged("IncludeData");
        }
      }
    }

    [Bindable(true)]
    public bool CanIncludeData {
      get { return (SourceType == StorageTypes.DbDataStorage && DestinationType == StorageTypes.FolderStorage); }
      set { }
    }

    public virtual StorageTypes SupportedSources {
      get { return StorageTypes.DbDataStorage | StorageTypes.FolderStorage | StorageTypes.FileStorage; }
    }

    public virtual StorageTypes SupportedDestinations {
      // A snapshot source can only go to a folder: FileStorage gives FolderStorage alone, while
      // DbDataStorage or FolderStorage gives FolderStorage | FileStorage.
      get { return StorageTypes.FolderStorage | (SourceType != StorageTypes.FileStorage ? StorageTypes.FileStorage : 0); }
    }

    public StorageTypes SourceType {
      get { return model.SourceType; }
    }

    [Bindable(true)]
    public int SourceTypeIndex {
      // FindIndex returns -1 when the model's type is not in the list.
      get { return sourceTypesSource.FindIndex(MatchSourceStorageType); }
      set {
        // The value must be a valid index into the list, otherwise the list indexer throws.
        StorageTypes type = sourceTypesSource[value].StorageType;
        if (model.SourceType != type) {
          model.SourceType = type;
          RefreshDestinationTypes();
        }
      }
    }

    public StorageTypes DestinationType {
      get { return model.DestinationType; }
      // Goes through SetDestinationType, which clears and rebuilds the destination path.
      private set { SetDestinationType(value); }
    }

    [Bindable(true)]
    public int DestinationTypeIndex {
      get { return destinationTypesSource.FindIndex(MatchDestinationStorageType); }
      set {
        StorageTypes type = destinationTypesSource[value].StorageType;
        if (model.DestinationType != type)
          SetDestinationType(type);
      }
    }

    [Bindable(true)]
    public string PathLabelText {
      get { return DestinationType != StorageTypes.FileStorage ? CompareRes.DataSourceExportForm_lbDestinationPath_Text : CompareSR.DataSourceExportForm_Snapshot_lbDestinationPath_Text; }
    }

    [Bindable(true)]
    public string Caption {
      get { return caption; }
      protected set { caption = value; }
    }

    [Bindable(true)]
    public string DestinationPath {
      get { return model.DestinationPath; }
      set {
        if (DestinationPath != value) {
          model.DestinationPath = value;
          OnPropertyChanged("DestinationPath");
        }
      }
    }

    public string SourcePath {
      get { return model.SourcePath; }
    }

    [Bindable(true)]
    public string SourceSnapshotPath {
      get { return model.SourcePath; }
      set {
        if (SourceSnapshotPath != value) {
          model.SourceSnapshotPath = value;
          OnPropertyChanged("SourceSnapshotPath");
        }
      }
    }

    [Bindable(true)]
    public string SourceFolderPath {
      get { return model.SourcePath; }
      set {
        if (SourceFolderPath != value) {
          model.SourceFolderPath = value;
          OnPropertyChanged("SourceFolderPath");
        }
      }
    }

    /// <summary>
    /// Indicates whether the snapshot should be compressed or not.
    /// </summary>
    /// <remarks>Only applicable when export to compressed snapshot is supported.</remarks>
    [Bindable(true)]
    public bool CompressSnapshot {
      get { return model.CompressSnapshot; }
      set {
        if (CompressSnapshot != value) {
          model.CompressSnapshot = value;
          OnPropertyChanged("CompressSnapshot");
        }
      }
    }

    /// <summary>
    /// Indicates whether the model' destination type is a snapshot.
    /// </summary>
    [Bindable(true)]
    public bool CanCompressSnapshot {
      get { return DestinationType == StorageTypes.FileStorage; }
    }

    /// <summary>
    /// Indicates whether the model' destination type is script folder.
    /// </summary>
    [Bindable(true)]
    public bool CanChangeScriptsFolderStructure {
      get { return DestinationType == StorageTypes.FolderStorage; }
    }

    /// <summary>
    /// Indicates whether the objects can be decrypted.
    /// </summary>
    [Bindable(true)]
    public virtual bool IsDecriptionSupported {
      get { return isDecriptionSupported; }
      set { isDecriptionSupported = value; }
    }

    public string NullPathPrompt{
      get { return DestinationType != StorageTypes.FileStorage ? SR.ClickEllipsisToSelectFolder : SR.ClickEllipsisToSelectFile; }
      set { }
    }

    public string DefaultSnapshotPath {
      get { return defaultSnapshotPath; }
      set { defaultSnapshotPath = value; }
    }

    public string DefaultScriptFolderPath {
      get { return defaultScriptFolderPath; }
      set { defaultScriptFolderPath = value; }
    }

    protected IIocContainer Container {
      get { return container; }
      private set { container = value; }
    }
    #endregion Properties

    #region Methods
    /// <summary>
    /// Updates the Destination Path value if it is empty or when forced.
    /// </summary>
    public void UpdateDestinationPath(bool force = false) {
      // A folder destination takes DefaultScriptFolderPath. A file destination combines
      // DefaultSnapshotPath with the database file name, e.g. "C:\Snaps" and "Sales" give
      // "C:\Snaps\Sales.snap"; a default that already has an extension is combined with an empty
      // string and kept as is. Path.Combine rejects null, so DefaultSnapshotPath must be set
      // before this runs for a file destination with a known database.
      if (string.IsNullOrEmpty(DestinationPath) || force) {
        DestinationPath = 
          DestinationType == StorageTypes.FolderStorage
            ? DefaultScriptFolderPath
            : string.IsNullOrEmpty(SafeDatabaseName)
                ? null
                : Path.Combine(DefaultSnapshotPath, (!Path.HasExtension(DefaultSnapshotPath) ? SafeDatabaseName + ".snap" : string.Empty));
        // On a forced reset the default is renamed after the database: a folder default
        // "C:\Scripts" with database "Sales" becomes "C:\Sales", since the last segment is
        // replaced.
        if (force && !string.IsNullOrEmpty(DestinationPath) && !string.IsNullOrEmpty(SafeDatabaseName))
          UpdateDestinationPathIfChanged();
      }
    }

    /// <summary>
    /// BeginValidateSource runs on the calling thread and IsValidViewModel runs inside a task.
    /// After the await resumes, the finally block updates the view. If validation throws, isValid
    /// stays true and the exception ends up in the returned task.
    /// </summary>
    public async Task ValidateViewModelAsync() {
      view.BeginValidateSource();
      bool isValid = true;
      string error = string.Empty;
      try {
        await Task.Factory.StartNew(() => {
          isValid = IsValidViewModel(out error);
        });
      }
      finally {
        view.EndValidateSource();
        view.OkButton.Enabled = isValid;
        view.Error = error;
      }
    }

    /// <summary>
    /// Call after IsDecriptionSupported or the source changes so the destination list and the
    /// derived option flags are refreshed together.
    /// </summary>
    public void OnUpdateOptionsVisibility() {
      RefreshDestinationTypes();
      OnPropertyChanged("CanDecryptObjects", "CanIncludeData", "CanChangeScriptsFolderStructure");
    }

    protected virtual bool IsValidViewModel(out string error) {
      error = string.Empty;
      return true;
    }
    #endregion Methods

    #region Auxiliary
    /// <summary>
    /// Announces source changes, refills the source combo, rebuilds and refills the destination
    /// list, and only then corrects an unsupported destination type. Example: with a FileStorage
    /// source and a FileStorage destination, supported is FolderStorage only, so the destination
    /// switches to FolderStorage and the second check does not match.
    /// </summary>
    internal void RefreshDestinationTypes() {
      OnPropertyChanged("SourceTypeIndex");
      OnPropertyChanged("SourceType");
      OnPropertyChanged("CanCompressSnapshot");
      RefillDestinationComboboxSource(true);
      destinationTypesSource = new List<StorageTypeItem>(StorageTypeItem.GetLocalizedItems(SupportedDestinations));
      RefillDestinationComboboxSource(false);
      // Both checks run, so when both types are supported FileStorage is set last and wins, with
      // SetDestinationType running twice.
      if ((DestinationType & SupportedDestinations) == 0) {
        if ((SupportedDestinations & StorageTypes.FolderStorage) == StorageTypes.FolderStorage)
          DestinationType = StorageTypes.FolderStorage;
        if ((SupportedDestinations & StorageTypes.FileStorage) == StorageTypes.FileStorage)
          DestinationType = StorageTypes.FileStorage;
      }
    }

    /// <summary>
    /// The flag selects which combo to fill. Items are cleared and re-added with an image index
    /// looked up from each item's TypeImage.Tag, which must hold an int.
    /// </summary>
    internal void RefillDestinationComboboxSource(bool sourcetype) {
      ImageComboBoxEdit combo = sourcetype ? view.SourceTypeComboBox : view.DestinationTypeComboBox;
      combo.Properties.SmallImages = ServiceManager.Images.ImageList;
      combo.Properties.Items.Clear();
      (sourcetype ? sourceTypesSource : destinationTypesSource).ForEach(item => {
        combo.Properties.Items.Add(new ImageComboBoxItem(item, ServiceManager.Images.GetImageIndex((int)item.TypeImage.Tag, SkinColors.Small)));
      });
    }

    private void SubscribeViewEvents() {
      view.OkButton.Click += OnExportClick;
      view.CancelDialogButton.Click += OnCancelClick;
      view.ScriptsFolderStructureButton.Click += OnScriptsFolderSynchronizationClick;
      view.PathEdit.ButtonClick += OnDestinationPathEditButtonClick;
      view.PathEdit.KeyPress += OnPathEditKeyDown;
      view.FormClosing += OnFormClosing;
    }

    /// <summary>
    /// Returns true when no export is running, when cancellation was already requested, or when the
    /// user agrees to cancel. Cancel is requested without waiting for the export to stop. Returns
    /// false only when the user declines.
    /// </summary>
    private bool CancelProcess() {
      if (exportProcess != null && !exportProcess.IsDone && !exportProcess.CancelRequested) {
        if (ServiceManager.Messages.AskQuestion(view, SR.CancelProcessQuestion)) {
          exportProcess.Cancel();
        }
        else
          return false;
      }

      return true;
    }

    private void HideProgress() {
      view.EndProgress();
      currentStage = ProcessType.Connect;
    }

    private void ShowProgress() {
      view.BeginProgress();
    }

    /// <summary>
    /// When the user declines, DialogResult None keeps a modal dialog open; a non-modal form is
    /// closed explicitly after a successful cancel.
    /// </summary>
    private void OnCancelClick(object sender, EventArgs e) {
      if (CancelProcess()) {
        if (!view.Modal)
          view.Close();
      }
      else
        ((Form)view).DialogResult = DialogResult.None;
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e) {
      e.Cancel = !CancelProcess();
    }

    /// <summary>
    /// Nothing is resolved or started unless every source and destination check passes; those
    /// checks may prompt, create folders or delete folder contents.
    /// </summary>
    private void OnExportClick(object sender, EventArgs e) {
      if (CheckProperties()) {
        try {
          exportProcess = Container.Resolve<DataSourceExport>(Model);
        }
        catch (Exception ex) {
          // A resolve failure is rethrown as its inner exception when there is one, so handlers
          // see the underlying error.
          if (ex.InnerException != null) {
            throw ex.InnerException;
          }
          else {
            throw;
          }
        }
        // Without a prior visit to the structure dialog, the export keeps the folder structure
        // from its own options.
        if (Model.DestinationType == StorageTypes.FolderStorage && currentSetting != null)
          exportProcess.Options.ScriptsFolderStructureOptions.SetValue("ScriptsFolderStructure", currentSetting.FolderStructure);

        // Handlers are attached before Start so early progress or error events are not missed.
        SubscribeExportEvents(true);
        ShowProgress();
        exportProcess.Start(false);
      }
    }

    private void OnPathEditKeyDown(object sender, KeyPressEventArgs e) {
      destinationTextChanged = true;
    }

    /// <summary>
    /// Does nothing once the user has edited the path. A blank path is first filled with the
    /// default, then its last segment is replaced with the safe database name, keeping the
    /// extension for files: "C:\Snaps\Old.snap" with "Sales" becomes "C:\Snaps\Sales.snap".
    /// </summary>
    private void UpdateDestinationPathIfChanged() {
      if (!destinationTextChanged) {
        if (string.IsNullOrWhiteSpace(DestinationPath))
          UpdateDestinationPath();
        // GetDirectoryName returns null for a root such as "C:\", and then the path itself is used
        // as the directory.
        if (!string.IsNullOrEmpty(DestinationPath))
          DestinationPath = Path.Combine(Path.GetDirectoryName(DestinationPath) ?? DestinationPath,
            SafeDatabaseName + (DestinationType == StorageTypes.FolderStorage ? string.Empty : Path.GetExtension(DestinationPath)));
      }
    }

    private void OnDestinationPathEditButtonClick(object sender, ButtonPressedEventArgs e) {
      if (DestinationType == StorageTypes.FolderStorage) {
        FolderBrowserDialogExtended folderBrowserDialog =
          new FolderBrowserDialogExtended {DirectoryPath = !string.IsNullOrEmpty(DestinationPath) ? DestinationPath : DefaultScriptFolderPath};

        if (folderBrowserDialog.ShowDialog((IWin32Window)view) == DialogResult.OK)
          DestinationPath = folderBrowserDialog.DirectoryPath;
      }
      else {
        SaveFileDialog saveDialog = new SaveFileDialog {Filter = string.Format(CompareSR.SchemaSnapshotFiles, ".snap"), FilterIndex = 1};
        string path = string.IsNullOrEmpty(DestinationPath) ? this.DefaultSnapshotPath : DestinationPath;
        // A path with an extension is treated as a file and its directory is opened; otherwise the
        // path itself is the initial folder.
        saveDialog.InitialDirectory = Path.HasExtension(path) ? Path.GetDirectoryName(path) : path;
        // For "C:\Snaps\" the file name is empty and becomes "C:\Snaps\Sales.snap"; for "C:\Snaps"
        // it is "Snaps", because the last segment counts as a file name.
        string fileName = Path.GetFileName(path);
        if (string.IsNullOrEmpty(fileName))
          fileName = Path.Combine(saveDialog.InitialDirectory, SafeDatabaseName + ".snap");
        saveDialog.FileName = fileName;

        if (saveDialog.ShowDialog(view) == DialogResult.OK) {
          // Picking a different file counts as a user edit, so later database changes keep that
          // name.
          if (DestinationPath != saveDialog.FileName)
            destinationTextChanged = true;
          DestinationPath = saveDialog.FileName;
        }
      }
    }

    /// <summary>
    /// The clone keeps dialog edits away from the global options, and the same clone is reused for
    /// later clicks and exports.
    /// </summary>
    private void OnScriptsFolderSynchronizationClick(object sender, EventArgs e) {
      if (currentSetting == null)
        currentSetting = CreateSynchronizationOption();

      ScriptsFolderStructureOptionsForm.Show(Container, currentSetting);
    }

    /// <summary>
    /// Calls must pair; Export_Done unsubscribes, so each newly resolved export process gets its
    /// own handlers.
    /// </summary>
    private void SubscribeExportEvents(bool subscribe) {
      if (subscribe) {
        exportProcess.Progress += Export_Progress;
        exportProcess.Done += Export_Done;
        exportProcess.Completed += Export_Completed;
        exportProcess.Error += Export_Error;
        exportProcess.Failed += Export_Failed;
      }
      else {
        exportProcess.Progress -= Export_Progress;
        exportProcess.Done -= Export_Done;
        exportProcess.Completed -= Export_Completed;
        exportProcess.Error -= Export_Error;
        exportProcess.Failed -= Export_Failed;
      }
    }

    /// <summary>
    /// Nothing is reported after cancellation. Setting DialogResult closes a modal form; a
    /// non-modal form closes only when CloseAfterCreate is set.
    /// </summary>
    private void Export_Completed(object sender, AsyncOperationEventArgs e) {
      if (exportProcess.CancelRequested)
        return;
      ServiceManager.Messages.ShowMessage(
        view,
        DestinationType == StorageTypes.FolderStorage ? SR.ScriptsFolderCreationComplete : SR.SnapshotCreationComplete,
        MessageIcon.Information);
      if (!exportProcess.CancelRequested) {
        view.DialogResult = DialogResult.OK;
        if (view.CloseAfterCreate && !view.Modal)
          view.Close();
      }
    }

    /// <summary>
    /// Runs after every run, whatever the outcome, resetting progress and the stage.
    /// </summary>
    private void Export_Done(object sender, AsyncOperationEventArgs e) {
      HideProgress();
      SubscribeExportEvents(false);
    }

    private void Export_Progress(object sender, StorageProgressEventArgs e) {
      if (exportProcess.CancelRequested)
        return;
      // Fractions are truncated by the cast. The maximum grows to fit larger values, and the
      // position only moves forward, so a lower report never moves the bar back.
      int progress = (int) e.Progress;
      if (e.Progress > view.ProgressControl.Properties.Maximum)
        view.ProgressControl.Properties.Maximum = progress;
      if (progress > view.ProgressControl.Position)
        view.ProgressControl.Position = progress;

      // The label is shown on the first stage change after Connect and gets text only for
      // non-Connect stages; stages without a description get an empty string.
      if (currentStage != e.Type) {
        if (currentStage == ProcessType.Connect)
          view.OperationTypeLabel.Visible = true;
        currentStage = e.Type;
        if (e.Type != ProcessType.Connect)
          view.OperationTypeLabel.Text = GetOperationDescription(e.Type);
      }
    }

    protected virtual string GetOperationDescription(ProcessType type) {
      if (type == ProcessType.Describe)
        return CompareSR.SchemaSnapshotDescribingOperation;
      if (type == ProcessType.Store)
        return CompareSR.SchemaSnapshotStoringOperation;
      return string.Empty;
    }

    private void Export_Error(object sender, MessageErrorEventArgs e) {
      if (exportProcess.CancelRequested)
        return;
      ServiceManager.Messages.ShowError(view, e.ErrorMessage);
    }

    /// <summary>
    /// Exceptions go to the global handler unless cancellation was requested.
    /// </summary>
    private void Export_Failed(object sender, AsyncExceptionEventArgs e) {
      if (!exportProcess.CancelRequested)
        ServiceManager.HandleException(this, e.Exception);
    }

    protected virtual ScriptsFolderSynchronizationOptionGroup CreateSynchronizationOption() {
      return (ScriptsFolderSynchronizationOptionGroup)ServiceManager.Options.GetOptionGroup("ScriptsFolderSynchronization").Clone();
    }
    
    /// <summary>
    /// Clears the previous error first. The destination is not checked, and no prompt appears, when
    /// the source check fails; a FileStorage destination gets the snapshot check and every other
    /// type the folder check.
    /// </summary>
    protected virtual bool CheckProperties() {
      view.Error = string.Empty;
      return CheckSource() && (DestinationType != StorageTypes.FileStorage ? CheckDestinationFolder() : CheckDestinationSnapshot());
    }

    /// <summary>
    /// Each failure sets view.Error. For a database the connection is checked before the database
    /// name; for folders and files the path must exist on disk.
    /// </summary>
    protected virtual bool CheckSource() {
      switch (this.SourceType) {
        case StorageTypes.DbDataStorage:
          if (Connection == null) {
            view.Error = DbErrorsRes.NoConnection;
            return false;
          }
          else if (string.IsNullOrEmpty(Database)) {
            view.Error = DbErrorsRes.DbTableEditor_EmptyDatabase;
            return false;
          }
          return true;
        case StorageTypes.FolderStorage:
          if (string.IsNullOrEmpty(SourcePath) || !Directory.Exists(SourcePath)) {
            view.Error = string.Format(ErrorsRes.FolderNotExists, SourcePath);
            return false;
          }
          return true;
        case StorageTypes.FileStorage:
          if (string.IsNullOrEmpty(SourcePath) || !File.Exists(SourcePath)) {
            view.Error = string.Format(ErrorsRes.FileNotExists, SourcePath);
            return false;
          }
          return true;
      }
      // A source type outside the three handled cases fails with no error text.
      return false;
    }

    /// <summary>
    /// Checks run in order: empty, invalid characters, length, then existence. A missing folder is
    /// created only after the user agrees; an IOException from creation is shown and the check
    /// fails.
    /// </summary>
    protected virtual bool CheckDestinationFolder() {
      string path = DestinationPath;
      if (string.IsNullOrEmpty(path)) {
        view.Error = ErrorsRes.EmptyDirectory;
        return false;
      }
      if (!FileUtils.IsFileOrFolderPathValid(path)) {
        view.Error = string.Format(CultureInfo.CurrentCulture, ErrorsRes.InvalidFolderName, FileUtils.GetInvalidCharsString(false));
        return false;
      }
      // Paths of 259 characters or more are rejected.
      if (path.Length >= 259) {
        view.Error = SR.PathIsTooLong;
        return false;
      }
      if (!Directory.Exists(path)) {
        if (ServiceManager.Messages.AskQuestion(view, SR.CreateNonExistDirectoryQuestion, path)) {
          try {
            Directory.CreateDirectory(path);
            return true;
          }
          catch (IOException e) {
            ServiceManager.Messages.ShowError(view, e.Message);
          }
        }
        return false;
      }
      else {
        // An empty existing folder passes without a prompt. A non-empty one passes only if the
        // user picks the first button (index 0, Yes) and every entry is then deleted, which
        // happens before the export starts.
        return !Directory.EnumerateFileSystemEntries(path).Any()
               || (ServiceManager.Messages.ShowMessage(view, CompareSR.ConfirmDeleteFolderContent, ServiceManager.Messages.DefaultCaption,
                     new[] {GlossaryRes.YesButton, GlossaryRes.NoButton},
                     1, 1, MessageIcon.Question)
                     == 0)
                    && DeleteFolderContents(path);
      }
    }

    /// <summary>
    /// Path validity is checked first, with a separate message for an empty path. On success
    /// DestinationPath is written back in its normalized form with the .snap extension.
    /// </summary>
    protected virtual bool CheckDestinationSnapshot() {
      string path = DestinationPath;
      if (!FileUtils.IsFileOrFolderPathValid(path)) {
        if (string.IsNullOrEmpty(path))
          view.Error = ErrorsRes.EmptyDirectory;
        else
          view.Error = string.Format(CultureInfo.CurrentCulture, ErrorsRes.FileNameHasInvalidCharacters, FileUtils.GetInvalidCharsString(false));
        return false;
      }

      // The comparison ignores case: "Sales" becomes "Sales.snap", "Sales.SNAP" is kept and
      // "a.txt" becomes "a.txt.snap". The length limit is checked after this append.
      string extension = Path.GetExtension(path);
      if (extension.ToLowerInvariant() != ".snap")
        path += ".snap";

      string directory = Path.GetDirectoryName(path);
      if (path.Length >= 259) {
        view.Error = SR.PathIsTooLong;
        return false;
      }
      // An existing file needs the user's consent to overwrite, and its read-only flag is cleared.
      if (File.Exists(path)) {
        if (!ServiceManager.Messages.AskQuestion(null, SR.AskFileOverwrite, Path.GetFileName(DestinationPath)))
          return false;
        FileInfo fileOverwriteInfo = new FileInfo(path);
        if (fileOverwriteInfo.IsReadOnly)
          fileOverwriteInfo.IsReadOnly = false;
      }
      else if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory)) {
        if (ServiceManager.Messages.AskQuestion(view, SR.CreateNonExistDirectoryQuestion, directory)) {
          try {
            Directory.CreateDirectory(directory);
            DestinationPath = path;
            return true;
          }
          catch (IOException e) {
            ServiceManager.Messages.ShowError(view, e.Message);
          }
        }
        return false;
      }
      DestinationPath = path;
      return true;
    }

    /// <summary>
    /// Deletes files first, then subdirectories recursively. It stops at the first IOException or
    /// UnauthorizedAccessException, shows the failing entry's error and returns false, leaving
    /// whatever was already deleted gone.
    /// </summary>
    private bool DeleteFolderContents(string folderPath) {
      DirectoryInfo folder = new DirectoryInfo(folderPath);
      foreach (FileInfo file in folder.GetFiles()) {
        try {
          file.Delete();
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
          ServiceManager.Messages.ShowError(null, string.Format(SR.DirectoryOrFileNotDelete, file.FullName));
          return false;
        }
      }

      foreach (DirectoryInfo dir in folder.GetDirectories()) {
        try {
          dir.Delete(true);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
          ServiceManager.Messages.ShowError(null, string.Format(SR.DirectoryOrFileNotDelete, dir.FullName));
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// An empty database name leaves the previous safe name unchanged.
    /// </summary>
    private void UpdateSafeDatabaseName() {
      if (string.IsNullOrEmpty(Database))
        return;
      // Every invalid file-name and path character is removed, e.g. "Sales/Q1" becomes "SalesQ1".
      string unsafeCharString = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
      Regex indexOfIllegalFileNameRegex = new Regex(string.Format("[{0}]", Regex.Escape(unsafeCharString)));
      SafeDatabaseName = indexOfIllegalFileNameRegex.Replace(Database, "");

    }

    /// <summary>
    /// The type is stored and the path cleared before notifications so bound controls read the new
    /// state. The prompt text follows the new type.
    /// </summary>
    private void SetDestinationType(StorageTypes destinationType) {
      model.DestinationType = destinationType;
      DestinationPath = null;
      OnPropertyChanged("DestinationTypeIndex");
      OnPropertyChanged("CanCompressSnapshot");
      OnPropertyChanged("PathLabelText");
      view.PathEdit.Properties.NullValuePrompt = NullPathPrompt;
      // The edit flag is reset before the forced rebuild so the new default is renamed after the
      // database.
      destinationTextChanged = false;
      UpdateDestinationPath(
        true);
    }

    /// <summary>
    /// Predicates for FindIndex that map the model's storage types to combo indexes.
    /// </summary>
    private bool MatchSourceStorageType(StorageTypeItem item) {
      return item.StorageType == model.SourceType;
    }

    private bool MatchDestinationStorageType(StorageTypeItem item) {
      return item.StorageType == model.DestinationType;
    }
    #endregion
  }
}
