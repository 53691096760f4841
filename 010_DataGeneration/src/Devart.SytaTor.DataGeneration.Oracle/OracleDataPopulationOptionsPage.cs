/*
 * A wizard page that shows Oracle data population options as check boxes and keeps each one bound
 * to a named entry in the presenter's SynchronizationOptions. Each change is written back at once
 * and the generation plan is reset. OnEnter loads the option values into the controls and
 * snapshots two keys. OnLeave stores the LOB directory and path and then restores that snapshot.
 * The list of Oracle directories loads asynchronously through OracleDirectoriesLoader, and new
 * directories are created with a CREATE DIRECTORY statement. A 100 ms timer checks where the mouse
 * is and shows the hovered option's description, and Presenter must be set before OnEnter because
 * every step reads through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.Common;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
    /// <summary>
    /// DevExpress user control that acts as one page of the data population wizard, with
    /// DataPopulationWizardPresenter as its presenter.
    /// </summary>
    public class OracleDataPopulationOptionsPage : ScalableControl, IWizardPageView<DataPopulationWizardPresenter>
    {
        /// <summary>
        /// Option keys whose values are read in OnEnter and written back last in OnLeave. Any
        /// change made to them while the page is shown, for example by a defaults button, does not
        /// survive leaving the page.
        /// </summary>
        private Dictionary<string, object> defaultValues;
        /// <summary>
        /// Pairs of a control and the description shown while the mouse is over it. OnFormChecker
        /// scans them in order, and when controls overlap the last match wins.
        /// </summary>
        private List<KeyValuePair<Control, string>> tooltipHintContainerList;
        /// <summary>
        /// Created and started in OnEnter, stopped in Dispose.
        /// </summary>
        private System.Windows.Forms.Timer formChecker;
        /// <summary>
        /// Name of the chosen Oracle directory. It is read from BlobFolderAlias, changed by combo
        /// selection or the New dialog, emptied when the loaded list lacks it, and stored in
        /// OnLeave.
        /// </summary>
        private string selectedOption;
        /// <summary>
        /// Directory loader in flight, or null when none is running; an unfinished loader blocks a
        /// second start.
        /// </summary>
        private OracleDirectoriesLoader getUdirDirNamesWorker;
        private IContainer components;
        private TableLayoutPanel tlpLayoutPanel;
        private CheckEdit chkExcludeComments;
        private CheckEdit chkRollbackOnError;
        private CheckEdit chkDisableForeignKeys;
        private CheckEdit chkDisableIndexesAndCheckConstraints;
        private CheckEdit chkDisableTrigger;
        private CheckEdit chkRestoreSessionParameters;
        private CheckEdit chkUseSchemaNamePrefix;
        private CheckEdit chkUseSqlExtensionCommands;
        private CheckEdit chkIncludePrintComments;
        private CheckEdit chkSyncLobsViaFiles;
        private LabelControl lbDirectoryLob;
        private ComboBoxEdit cbLobDir;
        private SimpleButton btNewLobDir;
        private LabelControl lbSharedPathLob;
        private TextEdit edLobPath;
        private SimpleButton btBrowseLobPath;
        private GroupControl gbDescription;
        private LabelControl lbDescription;
        private TableLayoutPanel pnButtons;
        private SimpleButton btMyDefaults;
        private SimpleButton btSaveMyDefaults;
        private SimpleButton btDevartDefaults;

        /// <summary>
        /// InitializeComponent must run first because LocalizeForm overwrites the designer captions
        /// and InitializeForm stores references to the controls it creates.
        /// </summary>
        public OracleDataPopulationOptionsPage()
        {
            InitializeComponent();
            LocalizeForm();
            InitializeForm();
        }

        public string HelpKeyword
        {
            get { return DbHelpKeywords.DataGenerationPopulationOptionsPage; }
        }

        /// <summary>
        /// The page never blocks the wizard from moving on.
        /// </summary>
        public bool CanContinue
        {
            get { return true; }
        }

        public DataPopulationWizardPresenter Presenter { get; set; }

        /// <summary>
        /// Loads the controls from the options and then snapshots the keys in defaultValues.
        /// Setting a check box to a different state raises its CheckedChanged handler, which writes
        /// the same value back and resets the generation plan.
        /// </summary>
        public void OnEnter()
        {
            UpdateControls();

            // The keys are copied first so the loop does not enumerate the dictionary it is
            // writing to.
            string[] keys = new string[defaultValues.Keys.Count];
            defaultValues.Keys.CopyTo(keys, 0);
            foreach (string key in keys)
                defaultValues[key] = Presenter.SynchronizationOptions.GetValue(key);

            // Polls every 100 ms so the description label follows the mouse without hover events
            // on each control.
            formChecker = new System.Windows.Forms.Timer();
            formChecker.Interval = 100;
            formChecker.Tick += OnFormChecker;
            formChecker.Start();
        }

        /// <summary>
        /// Copies the LOB settings into the options only when syncing via files is checked;
        /// otherwise both entries are set to null.
        /// </summary>
        public void OnLeave()
        {
            if (chkSyncLobsViaFiles.Checked)
            {
                Presenter.SynchronizationOptions.SetValue("BlobFolderAlias", selectedOption);
                // If the path box holds exactly the placeholder text shown for an empty path, an
                // empty string is stored instead of that text.
                string path = string.Equals(edLobPath.Text, CompareSR.DataSynchronizationOptionEditText_SynchronizeViaFiles) ? string.Empty : edLobPath.Text;
                Presenter.SynchronizationOptions.SetValue("FileStoragePath", path);
            }
            else
            {
                Presenter.SynchronizationOptions.SetValue("BlobFolderAlias", null);
                Presenter.SynchronizationOptions.SetValue("FileStoragePath", null);
            }
            // Restoring the snapshot comes last, so these keys end with their values from OnEnter
            // whatever was set above.
            foreach (KeyValuePair<string, object> pair in defaultValues)
                Presenter.SynchronizationOptions.SetValue(pair.Key, pair.Value);
        }

        public void OnReady()
        {
        }

        /// <summary>
        /// Snapshot values start as null and are filled in OnEnter. In the hint list, the directory
        /// label, combo, New button and shared-path label share the alias description, while the
        /// path box and Browse button share the path description.
        /// </summary>
        private void InitializeForm()
        {
            defaultValues = new Dictionary<string, object>();
            defaultValues.Add("SynchronizeType", null);
            defaultValues.Add("OpenScriptInEditor", null);

            tooltipHintContainerList = new List<KeyValuePair<Control, string>>();
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkExcludeComments, DataGeneratorSR.DataGenerationOptionDesc_ExcludeComments));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkRollbackOnError, OracleCompareSR.DataSynchOptionDesc_RollbackOnError));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkDisableForeignKeys, DataGeneratorSR.DataGenerationOptionDesc_DisableForeignKeys));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkDisableIndexesAndCheckConstraints, DataGeneratorSR.DataGenerationOptionDesc_DropKeys));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkDisableTrigger, DataGeneratorSR.DataGenerationOptionDesc_DisableDmlTriggers));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkRestoreSessionParameters, OracleCompareSR.Comparison_RestoreSessionParametersDescription));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkUseSchemaNamePrefix, CompareSR.SchemaComparison_UseSchemaNamePrefix));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkUseSqlExtensionCommands, OracleCompareSR.DataSynchronizationOptionDesc_UseSqlExtensionCommands));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkIncludePrintComments, CompareSR.DataSynchronizationOptions_IncludePrintCommentsDesc));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(chkSyncLobsViaFiles, OracleCompareSR.DataSynchOptionDesc_SyncLobs));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(lbDirectoryLob, OracleCompareSR.DataSynchOptionDesc_SyncLobs_Alias));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(cbLobDir, OracleCompareSR.DataSynchOptionDesc_SyncLobs_Alias));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(btNewLobDir, OracleCompareSR.DataSynchOptionDesc_SyncLobs_Alias));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(lbSharedPathLob, OracleCompareSR.DataSynchOptionDesc_SyncLobs_Alias));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(edLobPath, OracleCompareSR.DataSynchOptionDesc_SyncLobs_Path));
            tooltipHintContainerList.Add(new KeyValuePair<Control, string>(btBrowseLobPath, OracleCompareSR.DataSynchOptionDesc_SyncLobs_Path));
        }

        /// <summary>
        /// Pushes option values into the controls. The LOB section has three states: the option is
        /// unsupported, so the LOB controls are hidden; it is supported but no LOB-type column
        /// exists, so they are unchecked and disabled; or LOB columns exist, so the directory list
        /// loads and the stored check and alias are restored.
        /// </summary>
        private void UpdateControls()
        {
            chkExcludeComments.Checked = Presenter.SynchronizationOptions.GetValue<bool>("ExcludeComments");
            chkRollbackOnError.Checked = Presenter.SynchronizationOptions.GetValue<bool>("RollbackOnError");
            chkDisableForeignKeys.Checked = Presenter.SynchronizationOptions.GetValue<bool>("DisableForeignKeys");
            chkDisableIndexesAndCheckConstraints.Checked = Presenter.SynchronizationOptions.GetValue<bool>("DropKeys");
            chkDisableTrigger.Checked = Presenter.SynchronizationOptions.GetValue<bool>("DisableDmlTriggers");
            chkRestoreSessionParameters.Checked = Presenter.SynchronizationOptions.GetValue<bool>("RestoreSessionParameters");
            chkUseSchemaNamePrefix.Checked = Presenter.SynchronizationOptions.GetValue<bool>("UseSchemaNamePrefix");
            chkUseSqlExtensionCommands.Checked = Presenter.SynchronizationOptions.GetValue<bool>("UseSqlPlusCommands");
            chkIncludePrintComments.Checked = Presenter.SynchronizationOptions.GetValue<bool>("IncludePrintComments");

            if (Presenter.SynchronizationOptions.IsOptionSupported("SynchronizeViaFiles"))
            {
                bool flag = Presenter.SynchronizationOptions.GetValue<bool>("SynchronizeViaFiles");
                if (HaveClob())
                {
                    // Starts the directory load, which disables the combo and New button until the
                    // completion handler runs.
                    InitializeUdirList();
                    chkSyncLobsViaFiles.Checked = flag;
                    EnableDisableControls(flag);
                    selectedOption = Presenter.SynchronizationOptions.GetValue<string>("BlobFolderAlias");
                    // Shows the stored alias at once. The completion handler later selects the
                    // matching list item or clears the text.
                    cbLobDir.Text = selectedOption;
                }
                else
                {
                    // Unchecking here raises the handler if the box was checked, which writes
                    // SynchronizeViaFiles as false.
                    chkSyncLobsViaFiles.Enabled = false;
                    chkSyncLobsViaFiles.Checked = false;
                    EnableDisableControls(false);
                }
            }
            else
            {
                chkSyncLobsViaFiles.Visible = false;
                lbDirectoryLob.Visible = false;
                cbLobDir.Visible = false;
                btNewLobDir.Visible = false;
                lbSharedPathLob.Visible = false;
                edLobPath.Visible = false;
                btBrowseLobPath.Visible = false;
            }
        }

        /// <summary>
        /// Returns true at the first column in any generation table whose type name is exactly
        /// CLOB, NCLOB, BLOB or XMLTYPE, compared case-sensitively. For example, a table with
        /// NUMBER and BLOB columns returns true at BLOB. With no tables or columns it returns
        /// false.
        /// </summary>
        private bool HaveClob()
        {
            var tables = Presenter.GetDataGenerationTables();
            foreach (DgTable table in tables)
            {
                foreach (DgColumn dgColumn in table.DataGenerationColumns)
                {
                    if (dgColumn.DataType.Name == "CLOB" || dgColumn.DataType.Name == "NCLOB" || dgColumn.DataType.Name == "BLOB" || dgColumn.DataType.Name == "XMLTYPE")
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Switches the directory and path rows together; the check box itself is left as it is.
        /// </summary>
        private void EnableDisableControls(bool enable)
        {
            lbDirectoryLob.Enabled = enable;
            cbLobDir.Enabled = enable;
            btNewLobDir.Enabled = enable;
            lbSharedPathLob.Enabled = enable;
            edLobPath.Enabled = enable;
            btBrowseLobPath.Enabled = enable;
        }

        /// <summary>
        /// Opens the connection if it is closed and runs CREATE DIRECTORY. A failure is passed to
        /// ServiceManager.HandleException and gives false. Single quotes in the path are doubled
        /// for the SQL literal, so a path written a'b becomes 'a''b'. A null path becomes ''.
        /// </summary>
        private bool CreateDirectory(string dirName, string path)
        {
            IDataConnectionSupport dataConnection = Presenter.DataConnectionSupport;
            if (!dataConnection.IsOpen)
                dataConnection.Open();
            try
            {
                QueryHelper.ExecuteNonQuery(dataConnection, string.Format("CREATE DIRECTORY {0} as '{1}'", FormatDirectoryName(dirName), (path ?? string.Empty).Replace("'", "''")));
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Names that start with a letter and hold only letters, digits, _, $ or # are returned
        /// bare, which Oracle folds to upper case, so lob_dir becomes LOB_DIR. Other names are
        /// double-quoted with inner quotes doubled, so the name my dir is returned wrapped in
        /// double quotes and Oracle keeps it as written. Null or empty names are returned
        /// unchanged.
        /// </summary>
        private static string FormatDirectoryName(string name)
        {
            if (string.IsNullOrEmpty(name) || Regex.IsMatch(name, "^[A-Za-z][A-Za-z0-9_$#]*$"))
                return name;
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Does nothing while an earlier load is unfinished, so repeated refresh requests do not
        /// start parallel loaders.
        /// </summary>
        private void InitializeUdirList()
        {
            if (getUdirDirNamesWorker != null && !getUdirDirNamesWorker.IsDone)
                return;
            cbLobDir.Enabled = btNewLobDir.Enabled = false;
            getUdirDirNamesWorker = new OracleDirectoriesLoader(Presenter.DataConnectionSupport);
            getUdirDirNamesWorker.Done += OnGetUdirDirectoriesNamesWorkerDone;
            getUdirDirNamesWorker.Start(false);
        }

        /// <summary>
        /// Skips the tick while the host form exists but lacks focus; a control not yet on a form
        /// is still checked.
        /// </summary>
        private void OnFormChecker(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form != null)
            {
                if (!form.ContainsFocus)
                    return;
            }
            string text = null;
            Point mousePosition = Control.MousePosition;
            // Hidden controls and controls without a window handle are skipped, and a later
            // matching entry overrides an earlier one.
            for (int index = 0; index < tooltipHintContainerList.Count; ++index)
            {
                KeyValuePair<Control, string> tooltipHintContainer = tooltipHintContainerList[index];
                Control key = tooltipHintContainer.Key;
                if (key.Visible && key.IsHandleCreated)
                {
                    Point lpPoint = mousePosition;
                    // Converts the screen position to the control's client coordinates. For
                    // example, with the client origin at screen point (100,200) and the mouse at
                    // (110,205), the result is (10,5), a hit if the control is wider than 10 and
                    // taller than 5.
                    UnsafeNativeMethods.ScreenToClient(key.Handle, ref lpPoint);
                    if (lpPoint.X >= 0 && lpPoint.Y >= 0 && (lpPoint.X < key.Width && lpPoint.Y < key.Height))
                        text = tooltipHintContainer.Value;
                }
            }
            // With no hit, the label is greyed and shows the general prompt text.
            if (string.IsNullOrEmpty(text))
            {
                lbDescription.Enabled = false;
                lbDescription.Text = CompareRes.DatabaseSynchronizationOptionsPage_lbOptionDescription_Text;
            }
            else
            {
                lbDescription.Enabled = true;
                lbDescription.Text = text;
            }
        }

        /// <summary>
        /// Every option change goes through here so the presenter rebuilds its generation plan.
        /// </summary>
        private void UpdateAllDataObjects()
        {
            Presenter.ResetGenerationPlan();
        }

        /// <summary>
        /// Takes the result, unhooks the handler and clears the field so a later InitializeUdirList
        /// can start a new load.
        /// </summary>
        private void OnGetUdirDirectoriesNamesWorkerDone(object sender, AsyncOperationEventArgs e)
        {
            IList<OracleDbDirectory> directoriesNames = getUdirDirNamesWorker.Directories;
            getUdirDirNamesWorker.Done -= OnGetUdirDirectoriesNamesWorkerDone;
            getUdirDirNamesWorker = null;
            cbLobDir.Properties.Items.Clear();
            // Item 0 is always the refresh entry, so directories occupy items 1 to n.
            cbLobDir.Properties.Items.Add(DbStringsRes.RefreshDatabasesItem);
            int index1 = -1;
            for (int index2 = 0; index2 < directoriesNames.Count; ++index2)
            {
                OracleDbDirectory directory = directoriesNames[index2];
                cbLobDir.Properties.Items.Add(directory);
                // The match is case-insensitive and the item index is offset by one for the
                // refresh entry. For example, selectedOption LOBS with directories [DATA, LOBS]
                // gives items [refresh, DATA, LOBS] and index1 = 2.
                if (string.Equals(directory.Name, selectedOption, StringComparison.OrdinalIgnoreCase))
                    index1 = index2 + 1;
            }
            // A match always gives 1 or more, so only -1 (no match) reaches this branch.
            if (index1 <= 0)
            {
                cbLobDir.Text = string.Empty;
                selectedOption = string.Empty;
            }
            else
                cbLobDir.SelectedIndex = index1;
            // Re-enables the combo and New button only while syncing via files is checked.
            cbLobDir.Enabled = btNewLobDir.Enabled = chkSyncLobsViaFiles.Checked;
        }

        /// <summary>
        /// The ref variable changes only after the dialog returns OK and the directory is created.
        /// The list is then reloaded so the new directory can be selected by name; a name typed as
        /// lob_dir still matches LOB_DIR because the match ignores case.
        /// </summary>
        private void ShowNewDirectoryDialog(ref string directoryName)
        {
            using (NewOracleDirectoryForm databaseObjectDialog = new NewOracleDirectoryForm())
            {
                if (databaseObjectDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                string directory = databaseObjectDialog.Directory;
                string path = databaseObjectDialog.DirectoryPath;
                if (!CreateDirectory(directory, path))
                    return;
                directoryName = directory;
                InitializeUdirList();
            }
        }

        /// <summary>
        /// Attached to edLobPath's CustomDisplayText; when the path is empty it shows placeholder
        /// text. OnLeave compares against this same text.
        /// </summary>
        private void OnCbLobDirCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.DisplayText))
                return;
            e.DisplayText = CompareSR.DataSynchronizationOptionEditText_SynchronizeViaFiles;
        }

        /// <summary>
        /// Choosing the refresh entry reloads the directory list, and choosing a directory records
        /// its name. An index of -1 changes nothing.
        /// </summary>
        private void OnCbLobDirSelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = cbLobDir.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < cbLobDir.Properties.Items.Count && !(cbLobDir.Properties.Items[selectedIndex] is OracleDbDirectory))
                InitializeUdirList();
            else if (selectedIndex >= 0)
                selectedOption = ((OracleDbDirectory)cbLobDir.Properties.Items[selectedIndex]).Name;
        }

        /// <summary>
        /// Each check box handler writes its own option key and then resets the generation plan.
        /// </summary>
        private void OnChkExcludeCommentsCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("ExcludeComments", chkExcludeComments.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkRollbackOnErrorCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("RollbackOnError", chkRollbackOnError.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkDisableForeignKeysCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("DisableForeignKeys", chkDisableForeignKeys.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkDisableIndexesAndCheckConstraintsCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("DropKeys", chkDisableIndexesAndCheckConstraints.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkDisableTriggerCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("DisableDmlTriggers", chkDisableTrigger.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkRestoreSessionParametersCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("RestoreSessionParameters", chkRestoreSessionParameters.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkUseSchemaNamePrefixCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("UseSchemaNamePrefix", chkUseSchemaNamePrefix.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkUseSqlExtensionCommandsCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("UseSqlPlusCommands", chkUseSqlExtensionCommands.Checked);
            UpdateAllDataObjects();
        }

        private void OnChkIncludePrintCommentsCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("IncludePrintComments", chkIncludePrintComments.Checked);
            UpdateAllDataObjects();
        }

        /// <summary>
        /// Also enables or disables the directory and path rows to match the box.
        /// </summary>
        private void OnChkSyncLobsViaFilesCheckedChanged(object sender, EventArgs e)
        {
            Presenter.SynchronizationOptions.SetValue("SynchronizeViaFiles", chkSyncLobsViaFiles.Checked);
            EnableDisableControls(chkSyncLobsViaFiles.Checked);
            UpdateAllDataObjects();
        }

        private void OnBtNewLobDirClick(object sender, EventArgs e)
        {
            // The selection is passed by reference so a newly created directory becomes the
            // selected one.
            ShowNewDirectoryDialog(ref selectedOption);
        }

        /// <summary>
        /// Starts from the current path. Cancel leaves it unchanged, and the text is only read into
        /// the options in OnLeave.
        /// </summary>
        private void OnBtBrowseLobPathClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.SelectedPath = edLobPath.Text;
                folderBrowserDialog.Description = OracleCompareSR.BrowseFolderDialogTitleForOracleDirectory;
                if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                edLobPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Copies the saved option group into the current options and reloads the controls. Here
        /// the plan reset comes only from check boxes whose state changes.
        /// </summary>
        private void OnBtMyDefaults(object sender, EventArgs e)
        {
            ServiceManager.Options.GetOptionGroup(Presenter.SynchronizationOptions.OptionsId).CopyTo(Presenter.SynchronizationOptions);
            UpdateControls();
        }

        /// <summary>
        /// Saves every current option as the user's defaults by copying between StartEditGroup and
        /// FinishEditGroup on the same options id.
        /// </summary>
        private void OnBtSaveMyDefaults(object sender, EventArgs e)
        {
            IOptionGroup optionGroup = ServiceManager.Options.StartEditGroup(Presenter.SynchronizationOptions.OptionsId);
            Presenter.SynchronizationOptions.CopyTo(optionGroup);
            ServiceManager.Options.FinishEditGroup(Presenter.SynchronizationOptions.OptionsId, true);
        }

        /// <summary>
        /// For each option in the options type's metadata, asks the controller for its default and
        /// sets it. The plan is then reset and the controls reloaded; the keys in defaultValues
        /// still revert on leave.
        /// </summary>
        private void OnBtDevartDefaults(object sender, EventArgs e)
        {
            OptionGroupInfo optionGroupInfo = OptionGroupInfo.FromType(Presenter.SynchronizationOptions.GetType());
            IOptionGroupController controller = optionGroupInfo.Controller;
            foreach (OptionInfo optionInfo in optionGroupInfo.Options)
            {
                object defaultValue = controller.GetDefaultValue(null, Presenter.SynchronizationOptions, optionInfo.Id);
                Presenter.SynchronizationOptions.SetValue(optionInfo.Id, defaultValue);
            }
            UpdateAllDataObjects();
            UpdateControls();
        }

        /// <summary>
        /// Stops the timer so ticks no longer run against a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (formChecker != null)
                {
                    formChecker.Stop();
                    formChecker = null;
                }
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a three-column table whose middle column stretches. Rows 0-9 hold the
        /// check boxes, rows 10-11 the directory and path rows, and the empty 100% row 12 takes
        /// spare height so the description and buttons sit at the bottom. Handlers are wired here,
        /// so any later change to Checked raises them.
        /// </summary>
        private void InitializeComponent()
        {
            tlpLayoutPanel = new TableLayoutPanel();
            chkExcludeComments = new CheckEdit();
            chkRollbackOnError = new CheckEdit();
            chkDisableForeignKeys = new CheckEdit();
            chkDisableIndexesAndCheckConstraints = new CheckEdit();
            chkDisableTrigger = new CheckEdit();
            chkRestoreSessionParameters = new CheckEdit();
            chkUseSchemaNamePrefix = new CheckEdit();
            chkUseSqlExtensionCommands = new CheckEdit();
            chkIncludePrintComments = new CheckEdit();
            chkSyncLobsViaFiles = new CheckEdit();
            lbDirectoryLob = new LabelControl();
            cbLobDir = new ComboBoxEdit();
            btNewLobDir = new SimpleButton();
            lbSharedPathLob = new LabelControl();
            edLobPath = new TextEdit();
            btBrowseLobPath = new SimpleButton();
            gbDescription = new GroupControl();
            lbDescription = new LabelControl();
            pnButtons = new TableLayoutPanel();
            btSaveMyDefaults = new SimpleButton();
            btDevartDefaults = new SimpleButton();
            btMyDefaults = new SimpleButton();
            tlpLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) chkExcludeComments).BeginInit();
            chkExcludeComments.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkRollbackOnError).BeginInit();
            chkRollbackOnError.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableForeignKeys).BeginInit();
            chkDisableForeignKeys.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableIndexesAndCheckConstraints).BeginInit();
            chkDisableIndexesAndCheckConstraints.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableTrigger).BeginInit();
            chkDisableTrigger.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkRestoreSessionParameters).BeginInit();
            chkRestoreSessionParameters.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkUseSchemaNamePrefix).BeginInit();
            chkUseSchemaNamePrefix.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkUseSqlExtensionCommands).BeginInit();
            chkUseSqlExtensionCommands.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkIncludePrintComments).BeginInit();
            chkIncludePrintComments.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkSyncLobsViaFiles).BeginInit();
            chkSyncLobsViaFiles.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) cbLobDir).BeginInit();
            cbLobDir.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) edLobPath).BeginInit();
            edLobPath.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize) gbDescription).BeginInit();
            gbDescription.SuspendLayout();
            pnButtons.SuspendLayout();
            SuspendLayout();
            tlpLayoutPanel.AutoSize = true;
            tlpLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpLayoutPanel.ColumnCount = 3;
            tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tlpLayoutPanel.Controls.Add((Control) chkExcludeComments, 0, 0);
            tlpLayoutPanel.Controls.Add((Control) chkRollbackOnError, 0, 1);
            tlpLayoutPanel.Controls.Add((Control) chkDisableForeignKeys, 0, 2);
            tlpLayoutPanel.Controls.Add((Control) chkDisableIndexesAndCheckConstraints, 0, 3);
            tlpLayoutPanel.Controls.Add((Control) chkDisableTrigger, 0, 4);
            tlpLayoutPanel.Controls.Add((Control) chkRestoreSessionParameters, 0, 5);
            tlpLayoutPanel.Controls.Add((Control) chkUseSchemaNamePrefix, 0, 6);
            tlpLayoutPanel.Controls.Add((Control) chkUseSqlExtensionCommands, 0, 7);
            tlpLayoutPanel.Controls.Add((Control) chkIncludePrintComments, 0, 8);
            tlpLayoutPanel.Controls.Add((Control) chkSyncLobsViaFiles, 0, 9);
            tlpLayoutPanel.Controls.Add((Control) lbDirectoryLob, 0, 10);
            tlpLayoutPanel.Controls.Add((Control) cbLobDir, 1, 10);
            tlpLayoutPanel.Controls.Add((Control) btNewLobDir, 2, 10);
            tlpLayoutPanel.Controls.Add((Control) lbSharedPathLob, 0, 11);
            tlpLayoutPanel.Controls.Add((Control) edLobPath, 1, 11);
            tlpLayoutPanel.Controls.Add((Control) btBrowseLobPath, 2, 11);
            tlpLayoutPanel.Controls.Add((Control) gbDescription, 0, 13);
            tlpLayoutPanel.Controls.Add((Control) pnButtons, 0, 14);
            tlpLayoutPanel.Dock = DockStyle.Fill;
            tlpLayoutPanel.Location = new Point(4, 4);
            tlpLayoutPanel.Margin = new Padding(0);
            tlpLayoutPanel.Name = "tlpLayoutPanel";
            tlpLayoutPanel.RowCount = 15;
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.RowStyles.Add(new RowStyle());
            tlpLayoutPanel.Size = new Size(406, 490);
            tlpLayoutPanel.TabIndex = 0;
            tlpLayoutPanel.SetColumnSpan((Control) chkExcludeComments, 3);
            chkExcludeComments.Location = new Point(4, 4);
            chkExcludeComments.Margin = new Padding(4);
            chkExcludeComments.Name = "chkExcludeComments";
            chkExcludeComments.Properties.AutoWidth = true;
            chkExcludeComments.Properties.Caption = "E&xclude comments";
            chkExcludeComments.Size = new Size(110, 19);
            chkExcludeComments.TabIndex = 1;
            chkExcludeComments.CheckedChanged += new EventHandler(OnChkExcludeCommentsCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkRollbackOnError, 3);
            chkRollbackOnError.Location = new Point(4, 31);
            chkRollbackOnError.Margin = new Padding(4);
            chkRollbackOnError.Name = "chkRollbackOnError";
            chkRollbackOnError.Properties.AutoWidth = true;
            chkRollbackOnError.Properties.Caption = "Ro&llback changes on synchronization error";
            chkRollbackOnError.Size = new Size(224, 19);
            chkRollbackOnError.TabIndex = 2;
            chkRollbackOnError.CheckedChanged += new EventHandler(OnChkRollbackOnErrorCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkDisableForeignKeys, 3);
            chkDisableForeignKeys.Location = new Point(4, 58);
            chkDisableForeignKeys.Margin = new Padding(4);
            chkDisableForeignKeys.Name = "chkDisableForeignKeys";
            chkDisableForeignKeys.Properties.AutoWidth = true;
            chkDisableForeignKeys.Properties.Caption = "Disable foreign &keys";
            chkDisableForeignKeys.Size = new Size(118, 19);
            chkDisableForeignKeys.TabIndex = 3;
            chkDisableForeignKeys.CheckedChanged += new EventHandler(OnChkDisableForeignKeysCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkDisableIndexesAndCheckConstraints, 3);
            chkDisableIndexesAndCheckConstraints.Location = new Point(4, 85);
            chkDisableIndexesAndCheckConstraints.Margin = new Padding(4);
            chkDisableIndexesAndCheckConstraints.Name = "chkDisableIndexesAndCheckConstraints";
            chkDisableIndexesAndCheckConstraints.Properties.AutoWidth = true;
            chkDisableIndexesAndCheckConstraints.Properties.Caption = "Disable &indexes and check constraints";
            chkDisableIndexesAndCheckConstraints.Size = new Size(203, 19);
            chkDisableIndexesAndCheckConstraints.TabIndex = 4;
            chkDisableIndexesAndCheckConstraints.CheckedChanged += new EventHandler(OnChkDisableIndexesAndCheckConstraintsCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkDisableTrigger, 3);
            chkDisableTrigger.Location = new Point(4, 112);
            chkDisableTrigger.Margin = new Padding(4);
            chkDisableTrigger.Name = "chkDisableTrigger";
            chkDisableTrigger.Properties.AutoWidth = true;
            chkDisableTrigger.Properties.Caption = "Disable &triggers";
            chkDisableTrigger.Size = new Size(96, 19);
            chkDisableTrigger.TabIndex = 5;
            chkDisableTrigger.CheckedChanged += new EventHandler(OnChkDisableTriggerCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkRestoreSessionParameters, 3);
            chkRestoreSessionParameters.Location = new Point(4, 139);
            chkRestoreSessionParameters.Margin = new Padding(4);
            chkRestoreSessionParameters.Name = "chkRestoreSessionParameters";
            chkRestoreSessionParameters.Properties.AutoWidth = true;
            chkRestoreSessionParameters.Properties.Caption = "Restore session p&arameters";
            chkRestoreSessionParameters.Size = new Size(156, 19);
            chkRestoreSessionParameters.TabIndex = 6;
            chkRestoreSessionParameters.CheckedChanged += new EventHandler(OnChkRestoreSessionParametersCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkUseSchemaNamePrefix, 3);
            chkUseSchemaNamePrefix.Location = new Point(4, 166);
            chkUseSchemaNamePrefix.Margin = new Padding(4);
            chkUseSchemaNamePrefix.Name = "chkUseSchemaNamePrefix";
            chkUseSchemaNamePrefix.Properties.AutoWidth = true;
            chkUseSchemaNamePrefix.Properties.Caption = "G&enerate fully qualified object names";
            chkUseSchemaNamePrefix.Size = new Size(200, 19);
            chkUseSchemaNamePrefix.TabIndex = 7;
            chkUseSchemaNamePrefix.CheckedChanged += new EventHandler(OnChkUseSchemaNamePrefixCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkUseSqlExtensionCommands, 3);
            chkUseSqlExtensionCommands.Location = new Point(4, 193);
            chkUseSqlExtensionCommands.Margin = new Padding(4);
            chkUseSqlExtensionCommands.Name = "chkUseSqlExtensionCommands";
            chkUseSqlExtensionCommands.Properties.AutoWidth = true;
            chkUseSqlExtensionCommands.Properties.Caption = "&Use SQL*Plus commands";
            chkUseSqlExtensionCommands.Size = new Size(140, 19);
            chkUseSqlExtensionCommands.TabIndex = 8;
            chkUseSqlExtensionCommands.CheckedChanged += new EventHandler(OnChkUseSqlExtensionCommandsCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkIncludePrintComments, 3);
            chkIncludePrintComments.Location = new Point(4, 220);
            chkIncludePrintComments.Margin = new Padding(4);
            chkIncludePrintComments.Name = "chkIncludePrintComments";
            chkIncludePrintComments.Properties.AutoWidth = true;
            chkIncludePrintComments.Properties.Caption = "Include &print comments";
            chkIncludePrintComments.Size = new Size(133, 19);
            chkIncludePrintComments.TabIndex = 9;
            chkIncludePrintComments.CheckedChanged += new EventHandler(OnChkIncludePrintCommentsCheckedChanged);
            tlpLayoutPanel.SetColumnSpan((Control) chkSyncLobsViaFiles, 3);
            chkSyncLobsViaFiles.Location = new Point(4, 247);
            chkSyncLobsViaFiles.Margin = new Padding(4);
            chkSyncLobsViaFiles.Name = "chkSyncLobsViaFiles";
            chkSyncLobsViaFiles.Properties.AutoWidth = true;
            chkSyncLobsViaFiles.Properties.Caption = "Synchroni&ze LOBs via files";
            chkSyncLobsViaFiles.Size = new Size(146, 19);
            chkSyncLobsViaFiles.TabIndex = 10;
            chkSyncLobsViaFiles.CheckedChanged += new EventHandler(OnChkSyncLobsViaFilesCheckedChanged);
            lbDirectoryLob.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbDirectoryLob.Location = new Point(8, 274);
            lbDirectoryLob.Margin = new Padding(8, 4, 4, 4);
            lbDirectoryLob.Name = "lbDirectoryLob";
            lbDirectoryLob.Size = new Size(48, 13);
            lbDirectoryLob.TabIndex = 11;
            lbDirectoryLob.Text = "Direct&ory:";
            cbLobDir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbLobDir.Location = new Point(410, 274);
            cbLobDir.Margin = new Padding(4);
            cbLobDir.Name = "cbLobDir";
            cbLobDir.Properties.AutoComplete = true;
            cbLobDir.Properties.Buttons.AddRange(new EditorButton[1]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            cbLobDir.Size = new Size(1, 20);
            cbLobDir.TabIndex = 12;
            cbLobDir.SelectedIndexChanged += new EventHandler(OnCbLobDirSelectedIndexChanged);
            btNewLobDir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btNewLobDir.Location = new Point(323, 274);
            btNewLobDir.Margin = new Padding(4, 4, 8, 4);
            btNewLobDir.Name = "btNewLobDir";
            btNewLobDir.Size = new Size(75, 19);
            btNewLobDir.TabIndex = 13;
            btNewLobDir.Text = "Ne&w...";
            btNewLobDir.Click += new EventHandler(OnBtNewLobDirClick);
            lbSharedPathLob.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbSharedPathLob.Location = new Point(8, 302);
            lbSharedPathLob.Margin = new Padding(8, 4, 4, 4);
            lbSharedPathLob.Name = "lbSharedPathLob";
            lbSharedPathLob.Size = new Size(63, 13);
            lbSharedPathLob.TabIndex = 14;
            lbSharedPathLob.Text = "Shared path:";
            edLobPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            edLobPath.Location = new Point(410, 302);
            edLobPath.Margin = new Padding(4);
            edLobPath.Name = "edLobPath";
            edLobPath.Size = new Size(1, 20);
            edLobPath.TabIndex = 15;
            edLobPath.CustomDisplayText += new CustomDisplayTextEventHandler(OnCbLobDirCustomDisplayText);
            btBrowseLobPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btBrowseLobPath.Location = new Point(323, 302);
            btBrowseLobPath.Margin = new Padding(4, 4, 8, 4);
            btBrowseLobPath.Name = "btBrowseLobPath";
            btBrowseLobPath.Size = new Size(75, 19);
            btBrowseLobPath.TabIndex = 16;
            btBrowseLobPath.Text = "B&rowse...";
            btBrowseLobPath.Click += new EventHandler(OnBtBrowseLobPathClick);
            tlpLayoutPanel.SetColumnSpan((Control) gbDescription, 3);
            gbDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbDescription.Controls.Add((Control) lbDescription);
            gbDescription.Location = new Point(0, 334);
            gbDescription.Margin = new Padding(4, 8, 4, 4);
            gbDescription.Name = "gbDescription";
            gbDescription.Padding = new Padding(8, 4, 4, 8);
            gbDescription.Size = new Size(406, 80);
            gbDescription.TabIndex = 17;
            gbDescription.Text = "Description";
            lbDescription.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            lbDescription.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            lbDescription.AutoEllipsis = true;
            lbDescription.AutoSizeMode = LabelAutoSizeMode.None;
            lbDescription.Dock = DockStyle.Fill;
            lbDescription.Margin = new Padding(4);
            lbDescription.Name = "lbDescription";
            lbDescription.TabIndex = 0;
            lbDescription.Text = "Move the mouse cursor to the option to obtain its detailed description.";
            tlpLayoutPanel.SetColumnSpan((Control) pnButtons, 3);
            pnButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnButtons.AutoSize = true;
            pnButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnButtons.ColumnCount = 3;
            pnButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            pnButtons.ColumnStyles.Add(new ColumnStyle());
            pnButtons.ColumnStyles.Add(new ColumnStyle());
            pnButtons.Controls.Add((Control) btSaveMyDefaults, 0, 0);
            pnButtons.Controls.Add((Control) btDevartDefaults, 1, 0);
            pnButtons.Controls.Add((Control) btMyDefaults, 2, 0);
            pnButtons.Location = new Point(0, 442);
            pnButtons.Margin = new Padding(4);
            pnButtons.Name = "pnButtons";
            pnButtons.RowCount = 1;
            pnButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            pnButtons.Size = new Size(406, 25);
            pnButtons.TabIndex = 18;
            btSaveMyDefaults.Location = new Point(0, 0);
            btSaveMyDefaults.Margin = new Padding(0);
            btSaveMyDefaults.Name = "btSaveMyDefaults";
            btSaveMyDefaults.Size = new Size(130, 25);
            btSaveMyDefaults.TabIndex = 1;
            btSaveMyDefaults.Text = "&Save As My Defaults";
            btSaveMyDefaults.Click += new EventHandler(OnBtSaveMyDefaults);
            btDevartDefaults.Location = new Point(138, 0);
            btDevartDefaults.Margin = new Padding(8, 0, 0, 0);
            btDevartDefaults.Name = "btDevartDefaults";
            btDevartDefaults.Size = new Size(130, 25);
            btDevartDefaults.TabIndex = 2;
            btDevartDefaults.Text = "&Devart Defaults";
            btDevartDefaults.Click += new EventHandler(OnBtDevartDefaults);
            btMyDefaults.Location = new Point(276, 0);
            btMyDefaults.Margin = new Padding(8, 0, 0, 0);
            btMyDefaults.Name = "btMyDefaults";
            btMyDefaults.Size = new Size(130, 25);
            btMyDefaults.TabIndex = 3;
            btMyDefaults.Text = "&My Defaults";
            btMyDefaults.Click += new EventHandler(OnBtMyDefaults);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add((Control) tlpLayoutPanel);
            Margin = new Padding(4);
            Name = "OracleDataPopulationOptionsPage";
            Padding = new Padding(4);
            Size = new Size(414, 498);
            tlpLayoutPanel.ResumeLayout(false);
            tlpLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) chkExcludeComments.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkExcludeComments).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkRollbackOnError.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkRollbackOnError).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableForeignKeys.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableForeignKeys).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableIndexesAndCheckConstraints.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableIndexesAndCheckConstraints).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableTrigger.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkDisableTrigger).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkRestoreSessionParameters.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkRestoreSessionParameters).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkUseSchemaNamePrefix.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkUseSchemaNamePrefix).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkUseSqlExtensionCommands.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkUseSqlExtensionCommands).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkIncludePrintComments.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkIncludePrintComments).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkSyncLobsViaFiles.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkSyncLobsViaFiles).EndInit();
            ((System.ComponentModel.ISupportInitialize) cbLobDir.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) cbLobDir).EndInit();
            ((System.ComponentModel.ISupportInitialize) edLobPath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) edLobPath).EndInit();
            ((System.ComponentModel.ISupportInitialize) gbDescription).EndInit();
            gbDescription.ResumeLayout(false);
            pnButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Replaces the designer captions with resource strings. The description text set here
        /// lasts until the first timer tick without a hit replaces it with the CompareRes prompt.
        /// </summary>
        private void LocalizeForm()
        {
            chkExcludeComments.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkExcludeComments_Properties_Caption;
            chkRollbackOnError.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkRollbackOnError_Properties_Caption;
            chkDisableForeignKeys.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkDisableForeignKeys_Properties_Caption;
            chkDisableIndexesAndCheckConstraints.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkDisableIndexesAndCheckConstraints_Properties_Caption;
            chkDisableTrigger.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkDisableTrigger_Properties_Caption;
            chkRestoreSessionParameters.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkRestoreSessionParameters_Properties_Caption;
            chkUseSchemaNamePrefix.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkUseSchemaNamePrefix_Properties_Caption;
            chkUseSqlExtensionCommands.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkUseSqlExtensionCommands_Properties_Caption;
            chkIncludePrintComments.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkIncludePrintComments_Properties_Caption;
            chkSyncLobsViaFiles.Properties.Caption = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_chkSyncLobsViaFiles_Properties_Caption;
            lbDirectoryLob.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_lbDirectoryLob_Text;
            btNewLobDir.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_btNewLobDir_Text;
            lbSharedPathLob.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_lbSharedPathLob_Text;
            btBrowseLobPath.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_btBrowseLobPath_Text;
            gbDescription.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_gbDescription_Text;
            lbDescription.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_lbDescription_Text;
            btSaveMyDefaults.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_btSaveMyDefaults_Text;
            btDevartDefaults.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_btDevartDefaults_Text;
            btMyDefaults.Text = OracleDataGeneratorRes.OracleDataPopulationOptionsPage_btMyDefaults_Text;
        }
    }
}
