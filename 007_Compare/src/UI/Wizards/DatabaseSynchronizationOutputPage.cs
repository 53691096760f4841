#region Using directives

using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Wizards;
using Microsoft.Win32;

#endregion

namespace Devart.SytaTor.Compare.Wizards
{
    public class DatabaseSynchronizationOutputPage<TComparisonObject> : WizardPage where TComparisonObject : class, IComparisonObject
    {

        #region Protected Variables

        protected DevExpress.XtraEditors.CheckEdit chkOpenScriptInEditor;
        protected DevExpress.XtraEditors.ButtonEdit edOutFile;
        protected DevExpress.XtraEditors.CheckEdit rbSaveToFile;
        protected DevExpress.XtraEditors.CheckEdit rbExecuteToDatabase;
        protected DevExpress.XtraEditors.CheckEdit chkRefreshAfter;
        protected DevExpress.XtraEditors.CheckEdit chkOpenFolder;
        protected DevExpress.XtraEditors.SimpleButton btScriptsFolderStructure;
        protected DatabaseSynchronizationWizard<TComparisonObject> databaseSynchronizationWizard;
        protected DevExpress.XtraEditors.CheckEdit rbOpenScriptInEditor;
        protected FlowLayoutPanel pnEditor;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSynchronizationOutputPage{TComparisonObject}"/> class.
        /// </summary>
        /// <param name="wizard">The wizard.</param>
        public DatabaseSynchronizationOutputPage(IWizard wizard) : base(wizard) {
            Tracer.WriteInfoLine("SynchronizationOutputPage: Create.");

            databaseSynchronizationWizard = wizard as DatabaseSynchronizationWizard<TComparisonObject>;

            InitializeComponent();
            InitializeComponentTranslation();

            lblWarningMessage.Appearance.Font = VisualStyleConstants.FontUIBold;

            Extension = ".sql";

            edOutFile.Properties.Buttons[0].Enabled = false;

            sourceTargetPanelPresenter = new SourceTargetPanelLargePresenter(sourceTargetPanel);

            InitializeSourceTargetDirection();
        }

        #endregion

        #region Pravate methods
        private void InitializeComponent() {
            this.chkOpenScriptInEditor = new DevExpress.XtraEditors.CheckEdit();
            this.edOutFile = new DevExpress.XtraEditors.ButtonEdit();
            this.rbSaveToFile = new DevExpress.XtraEditors.CheckEdit();
            this.rbExecuteToDatabase = new DevExpress.XtraEditors.CheckEdit();
            this.chkRefreshAfter = new DevExpress.XtraEditors.CheckEdit();
            this.chkOpenFolder = new DevExpress.XtraEditors.CheckEdit();
            this.btScriptsFolderStructure = new DevExpress.XtraEditors.SimpleButton();
            this.rbOpenScriptInEditor = new DevExpress.XtraEditors.CheckEdit();
            this.lblWarningMessage = new DevExpress.XtraEditors.LabelControl();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnEditor = new System.Windows.Forms.FlowLayoutPanel();
            this.pnAppendTimestamp = new System.Windows.Forms.FlowLayoutPanel();
            this.chkAppendTimestamp = new DevExpress.XtraEditors.CheckEdit();
            this.sourceTargetPanel = new Devart.SytaTor.Controls.SourceTargetPanelLarge();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenScriptInEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edOutFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSaveToFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbExecuteToDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRefreshAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbOpenScriptInEditor.Properties)).BeginInit();
            this.tlpLayout.SuspendLayout();
            this.pnEditor.SuspendLayout();
            this.pnAppendTimestamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkOpenScriptInEditor
            // 
            this.chkOpenScriptInEditor.Enabled = false;
            this.chkOpenScriptInEditor.Location = new System.Drawing.Point(0, 0);
            this.chkOpenScriptInEditor.Margin = new System.Windows.Forms.Padding(0);
            this.chkOpenScriptInEditor.Name = "chkOpenScriptInEditor";
            this.chkOpenScriptInEditor.Properties.AutoWidth = true;
            this.chkOpenScriptInEditor.Properties.Caption = "Open in the internal e&ditor";
            this.chkOpenScriptInEditor.Size = new System.Drawing.Size(148, 19);
            this.chkOpenScriptInEditor.TabIndex = 5;
            // 
            // edOutFile
            // 
            this.edOutFile.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edOutFile.EditValue = "";
            this.edOutFile.Enabled = false;
            this.edOutFile.Location = new System.Drawing.Point(48, 82);
            this.edOutFile.Margin = new System.Windows.Forms.Padding(16, 4, 0, 4);
            this.edOutFile.Name = "edOutFile";
            this.edOutFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edOutFile.Size = new System.Drawing.Size(646, 20);
            this.edOutFile.TabIndex = 3;
            this.edOutFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edFile_ButtonClick);
            this.edOutFile.TextChanged += new System.EventHandler(this.edOutFile_TextChanged);
            // 
            // rbSaveToFile
            // 
            this.tlpLayout.SetColumnSpan(this.rbSaveToFile, 2);
            this.rbSaveToFile.Location = new System.Drawing.Point(32, 59);
            this.rbSaveToFile.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.rbSaveToFile.Name = "rbSaveToFile";
            this.rbSaveToFile.Properties.AutoWidth = true;
            this.rbSaveToFile.Properties.Caption = "&Save the script to a file";
            this.rbSaveToFile.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbSaveToFile.Properties.RadioGroupIndex = 0;
            this.rbSaveToFile.Size = new System.Drawing.Size(133, 19);
            this.rbSaveToFile.TabIndex = 1;
            this.rbSaveToFile.TabStop = false;
            this.rbSaveToFile.CheckedChanged += new System.EventHandler(this.OnSaveToFileCheckedChanged);
            // 
            // rbExecuteToDatabase
            // 
            this.tlpLayout.SetColumnSpan(this.rbExecuteToDatabase, 2);
            this.rbExecuteToDatabase.Location = new System.Drawing.Point(32, 158);
            this.rbExecuteToDatabase.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.rbExecuteToDatabase.Name = "rbExecuteToDatabase";
            this.rbExecuteToDatabase.Properties.AutoWidth = true;
            this.rbExecuteToDatabase.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbExecuteToDatabase.Properties.RadioGroupIndex = 0;
            this.rbExecuteToDatabase.Size = new System.Drawing.Size(69, 19);
            this.rbExecuteToDatabase.TabIndex = 2;
            this.rbExecuteToDatabase.TabStop = false;
            this.rbExecuteToDatabase.CheckedChanged += new System.EventHandler(this.rbExecuteToDatabase_CheckedChanged);
            // 
            // chkRefreshAfter
            // 
            this.tlpLayout.SetColumnSpan(this.chkRefreshAfter, 2);
            this.chkRefreshAfter.Enabled = false;
            this.chkRefreshAfter.Location = new System.Drawing.Point(48, 200);
            this.chkRefreshAfter.Margin = new System.Windows.Forms.Padding(16, 4, 0, 4);
            this.chkRefreshAfter.Name = "chkRefreshAfter";
            this.chkRefreshAfter.Properties.AutoWidth = true;
            this.chkRefreshAfter.Properties.Caption = "&Refresh comparison results after successful synchronization";
            this.chkRefreshAfter.Size = new System.Drawing.Size(309, 19);
            this.chkRefreshAfter.TabIndex = 6;
            // 
            // chkOpenFolder
            // 
            this.tlpLayout.SetColumnSpan(this.chkOpenFolder, 2);
            this.chkOpenFolder.Enabled = false;
            this.chkOpenFolder.Location = new System.Drawing.Point(48, 181);
            this.chkOpenFolder.Margin = new System.Windows.Forms.Padding(16, 4, 0, 4);
            this.chkOpenFolder.Name = "chkOpenFolder";
            this.chkOpenFolder.Properties.AutoWidth = true;
            this.chkOpenFolder.Properties.Caption = "O&pen the folder containing the output files ";
            this.chkOpenFolder.Size = new System.Drawing.Size(229, 19);
            this.chkOpenFolder.TabIndex = 6;
            this.chkOpenFolder.Visible = false;
            // 
            // btScriptsFolderStructure
            // 
            this.tlpLayout.SetColumnSpan(this.btScriptsFolderStructure, 2);
            this.btScriptsFolderStructure.Enabled = false;
            this.btScriptsFolderStructure.Location = new System.Drawing.Point(48, 223);
            this.btScriptsFolderStructure.Margin = new System.Windows.Forms.Padding(16, 4, 4, 4);
            this.btScriptsFolderStructure.Name = "btScriptsFolderStructure";
            this.btScriptsFolderStructure.Size = new System.Drawing.Size(150, 23);
            this.btScriptsFolderStructure.TabIndex = 7;
            this.btScriptsFolderStructure.Text = "Scripts &Folder Structure";
            this.btScriptsFolderStructure.Click += new System.EventHandler(this.btScriptsFolderStructure_Click);
            // 
            // rbOpenScriptInEditor
            // 
            this.tlpLayout.SetColumnSpan(this.rbOpenScriptInEditor, 2);
            this.rbOpenScriptInEditor.Location = new System.Drawing.Point(32, 32);
            this.rbOpenScriptInEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.rbOpenScriptInEditor.Name = "rbOpenScriptInEditor";
            this.rbOpenScriptInEditor.Properties.AutoWidth = true;
            this.rbOpenScriptInEditor.Properties.Caption = "&Open the synchronization script in the internal editor";
            this.rbOpenScriptInEditor.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbOpenScriptInEditor.Properties.RadioGroupIndex = 0;
            this.rbOpenScriptInEditor.Size = new System.Drawing.Size(274, 19);
            this.rbOpenScriptInEditor.TabIndex = 0;
            this.rbOpenScriptInEditor.TabStop = false;
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblWarningMessage.Appearance.Options.UseTextOptions = true;
            this.lblWarningMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblWarningMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWarningMessage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblWarningMessage.Location = new System.Drawing.Point(32, 288);
            this.lblWarningMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.Size = new System.Drawing.Size(662, 0);
            this.lblWarningMessage.TabIndex = 9;
            this.lblWarningMessage.UseMnemonic = false;
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLayout.Controls.Add(this.rbOpenScriptInEditor, 0, 0);
            this.tlpLayout.Controls.Add(this.rbSaveToFile, 0, 1);
            this.tlpLayout.Controls.Add(this.edOutFile, 0, 2);
            this.tlpLayout.Controls.Add(this.pnEditor, 0, 3);
            this.tlpLayout.Controls.Add(this.pnAppendTimestamp, 0, 4);
            this.tlpLayout.Controls.Add(this.rbExecuteToDatabase, 0, 5);
            this.tlpLayout.Controls.Add(this.chkOpenFolder, 0, 6);
            this.tlpLayout.Controls.Add(this.chkRefreshAfter, 0, 7);
            this.tlpLayout.Controls.Add(this.btScriptsFolderStructure, 0, 8);
            this.tlpLayout.Controls.Add(this.lblWarningMessage, 0, 9);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 70);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.tlpLayout.RowCount = 8;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.Size = new System.Drawing.Size(726, 320);
            this.tlpLayout.TabIndex = 8;
            // 
            // pnEditor
            // 
            this.pnEditor.AutoSize = true;
            this.pnEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpLayout.SetColumnSpan(this.pnEditor, 2);
            this.pnEditor.Controls.Add(this.chkOpenScriptInEditor);
            this.pnEditor.Location = new System.Drawing.Point(48, 112);
            this.pnEditor.Margin = new System.Windows.Forms.Padding(16, 4, 0, 4);
            this.pnEditor.Name = "pnEditor";
            this.pnEditor.Size = new System.Drawing.Size(148, 19);
            this.pnEditor.TabIndex = 8;
            this.pnEditor.WrapContents = false;
            // 
            // pnAppendTimestamp
            // 
            this.pnAppendTimestamp.AutoSize = true;
            this.pnAppendTimestamp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpLayout.SetColumnSpan(this.pnAppendTimestamp, 2);
            this.pnAppendTimestamp.Controls.Add(this.chkAppendTimestamp);
            this.pnAppendTimestamp.Location = new System.Drawing.Point(48, 131);
            this.pnAppendTimestamp.Margin = new System.Windows.Forms.Padding(16, 4, 0, 4);
            this.pnAppendTimestamp.Name = "pnAppendTimestamp";
            this.pnAppendTimestamp.Size = new System.Drawing.Size(189, 19);
            this.pnAppendTimestamp.TabIndex = 10;
            // 
            // chkAppendTimestamp
            // 
            this.chkAppendTimestamp.Enabled = false;
            this.chkAppendTimestamp.Location = new System.Drawing.Point(0, 0);
            this.chkAppendTimestamp.Margin = new System.Windows.Forms.Padding(0);
            this.chkAppendTimestamp.Name = "chkAppendTimestamp";
            this.chkAppendTimestamp.Properties.AutoWidth = true;
            this.chkAppendTimestamp.Properties.Caption = "&Append timestamp to the file name";
            this.chkAppendTimestamp.Size = new System.Drawing.Size(189, 19);
            this.chkAppendTimestamp.TabIndex = 0;
            this.chkAppendTimestamp.CheckedChanged += new System.EventHandler(this.chkAppendTimestamp_CheckedChanged);
            // 
            // sourceTargetPanel
            // 
            this.sourceTargetPanel.AutoSize = true;
            this.sourceTargetPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sourceTargetPanel.Location = new System.Drawing.Point(0, 0);
            this.sourceTargetPanel.Name = "sourceTargetPanel";
            this.sourceTargetPanel.Padding = new System.Windows.Forms.Padding(8);
            this.sourceTargetPanel.Size = new System.Drawing.Size(726, 70);
            this.sourceTargetPanel.TabIndex = 0;
            // 
            // DatabaseSynchronizationOutputPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLayout);
            this.Controls.Add(this.sourceTargetPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DatabaseSynchronizationOutputPage";
            this.Size = new System.Drawing.Size(726, 390);
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenScriptInEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edOutFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSaveToFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbExecuteToDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRefreshAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbOpenScriptInEditor.Properties)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.pnEditor.ResumeLayout(false);
            this.pnEditor.PerformLayout();
            this.pnAppendTimestamp.ResumeLayout(false);
            this.pnAppendTimestamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        private void InitializeComponentTranslation() {
            this.chkOpenScriptInEditor.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_chkOpenScriptInEditor_Properties_Caption;
            this.rbSaveToFile.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_rbSaveToFile_Properties_Caption;
            this.chkRefreshAfter.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_chkRefreshAfter_Properties_Caption;
            this.rbOpenScriptInEditor.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_rbOpenScriptInEditor_Properties_Caption;
            this.chkOpenFolder.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_chkOpenFolder_Properties_Caption;
            this.btScriptsFolderStructure.Text = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_btScriptsFolderStructure_Text;
            this.chkAppendTimestamp.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationOutputPage_chkAppendTimestamp_Properties_Caption;
        }
        #endregion

        #region Protected methods

        protected virtual bool SnapshotsEqual {
            get {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the UI element with synchronization Source to Target direction selector should be displayed.
        /// </summary>
        /// <value><c>true</c> if the UI element with synchronization direction selector should be displayed; otherwise, <c>false</c>.</value>
        protected virtual bool ShowSynchronizationDirection {
            get {
                return false;
            }
        }

        /// <summary>
        /// Gets the vertical offset of the UI element with synchronization Source to Target direction selector.
        /// </summary>
        /// <value>The vertical offset of the UI element with synchronization Source to Target direction selector.</value>
        protected virtual int VerticalOffset {
            get {
                return 0;
            }
        }

        protected void ShowWarning(string warningMessage) {
            lblWarningMessage.Appearance.Image = XamlImage.Load(ShellImages.Warning, 32, 32);
            lblWarningMessage.Visible = true;
            lblWarningMessage.Text = warningMessage;
        }

        private void InitializeSourceTargetDirection() {
            if (!ShowSynchronizationDirection) {
                sourceTargetPanel.Visible = false;
                return;
            }

            var compareProviderSpecifics = databaseSynchronizationWizard.Container.Resolve<CompareProviderSpecifics>();
            sourceTargetPanelPresenter.Initialize(databaseSynchronizationWizard.DatabaseSynchronization, compareProviderSpecifics);
        }

        private void LoadPagesStateFromRegistry() {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(ServiceManager.Shell.GetRegistryRoot() + @"Dialogs\" + Wizard.Name + @"\" + Name);
            if (key != null) {
                lastPath = (string)key.GetValue("SynchronizationScriptFolder", string.Empty);
                key.Close();
            }
            else {
                lastPath = string.Empty;
            }
        }

        private void SavePagesStateToRegistry() {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(ServiceManager.Shell.GetRegistryRoot() + @"Dialogs\" + Wizard.Name + @"\" + Name);
            if (key != null) {
                key.SetValue("SynchronizationScriptFolder", lastPath);
                key.Close();
            }
        }

        protected virtual bool CanEnableRefreshAfter {
            get {
                return true;
            }
        }

        protected virtual bool CanChangeScriptsFolderStructure {
            get {
                return true;
            }
        }

        protected override bool CanContinue {
            get {
                return databaseSynchronizationWizard.HasSelectedItem;
            }
        }

        protected DatabaseSynchronizationWizard<TComparisonObject> DatabaseSynchronizationWizard {
            get {
                return databaseSynchronizationWizard;
            }
        }

        protected virtual void OnSaveToFileCheckedChanged(object sender, EventArgs e) {
            bool enabled = rbSaveToFile.Checked;
            chkOpenScriptInEditor.Enabled = enabled;
            chkAppendTimestamp.Enabled = enabled;
            edOutFile.Enabled = enabled;
        }

        private void rbExecuteToDatabase_CheckedChanged(object sender, EventArgs e) {
            if (CanEnableRefreshAfter) {
                chkRefreshAfter.Enabled = rbExecuteToDatabase.Checked;
            }
            chkOpenFolder.Enabled = rbExecuteToDatabase.Checked;
            btScriptsFolderStructure.Enabled = rbExecuteToDatabase.Checked;
            UpdateSynchronizationOptions(null);
        }

        private void chkAppendTimestamp_CheckedChanged(object sender, EventArgs e) {
            if (chkAppendTimestamp.Checked) {
                Extension = "_" + DateTime.Now.ToString(databaseSynchronizationWizard.Options.GetValue<string>("TimeStampFormat"), CultureInfo.InvariantCulture) + ".sql";
            }
            else {
                Extension = ".sql";
            }
            databaseSynchronizationWizard.Options.SetValue("AppendTimestamp", chkAppendTimestamp.Checked);
        }

        private void edOutFile_TextChanged(object sender, EventArgs e) {
            wasFileChoosen = false;
        }

        private void edFile_ButtonClick(object sender, EventArgs e) {
            FileDialog dlg = new SaveFileDialog();

            string folder, filename;
            FileUtils.DecomposePath(edOutFile.Text, out folder, out filename);
            if (!lastPath.Equals(folder) && Directory.Exists(folder)) {
                dlg.InitialDirectory = folder;
            }
            else {
                dlg.InitialDirectory = lastPath;
            }
            dlg.FileName = filename;
            dlg.Filter = DbStringsRes.SqlFileFilter;
            dlg.FilterIndex = 0;

            if (dlg.ShowDialog() == DialogResult.OK) {
                lastPath = Path.GetDirectoryName(dlg.FileName);
                edOutFile.Text = Path.ChangeExtension(dlg.FileName, null);
                wasFileChoosen = true;
            }
        }

        private void btScriptsFolderStructure_Click(object sender, EventArgs e) {
            SchemaComparisonOptions comparisonOptions = (SchemaComparisonOptions)databaseSynchronizationWizard.Options;
            ScriptsFolderStructureOptionsForm.Show(databaseSynchronizationWizard.Container, comparisonOptions.ScriptsFolderStructureOptions);
        }

        /// <summary>
        /// Generates the name of the synchronization file.
        /// </summary>
        /// <param name="databaseSynchronizationWizard">The database synchronization wizard.</param>
        /// <param name="synchronizeType">Type of the synchronization.</param>
        /// <param name="lastPath">Path for file dialog.</param>
        /// <returns></returns>
        public static string GenerateSynchronizationFileName(DatabaseSynchronizationWizard<TComparisonObject> databaseSynchronizationWizard, SynchronizeType synchronizeType, string lastPath = null) {
            if (synchronizeType == SynchronizeType.ScriptAndOpenEditor) {
                return Path.GetTempFileName();
            }
            return FileUtils.GetUniqueFileName(Path.Combine(!string.IsNullOrEmpty(lastPath) ? lastPath : databaseSynchronizationWizard.DefaultFilePath,
                FileUtils.ValidateDocumentName(databaseSynchronizationWizard.GetSynchronizationFileName(false))), ".sql");
        }

        protected override void LoadStateInternal(bool reload) {
            Tracer.WriteInfoLine("SynchronizationOutputPage: Load state, reload = {0}.", reload);

            base.LoadStateInternal(reload);

            IMetadataProvider providerTo = databaseSynchronizationWizard.SourceToTargetDirection ? databaseSynchronizationWizard.TargetProvider : databaseSynchronizationWizard.SourceProvider;
            if (providerTo.Type == StorageTypes.Database) {
                rbExecuteToDatabase.Text = CompareSR.ExecuteToDatabaseText;
            }
            else if (providerTo.Type == StorageTypes.FileFolder) {
                rbExecuteToDatabase.Text = CompareSR.ExecuteToScriptFolder;
            }
            else {
                rbExecuteToDatabase.Text = CompareSR.ExecuteToProjectText;
            }

            if (reload) {
                chkRefreshAfter.Visible = rbExecuteToDatabase.Visible = providerTo.Type != StorageTypes.Service;
                chkOpenFolder.Visible = chkRefreshAfter.Visible && providerTo.Type == StorageTypes.FileFolder;
                btScriptsFolderStructure.Visible = chkOpenFolder.Visible && CanChangeScriptsFolderStructure;
                SynchronizeType synchronizeType = databaseSynchronizationWizard.Options.GetValue<SynchronizeType>("SynchronizeType");
                rbOpenScriptInEditor.Checked = synchronizeType == SynchronizeType.ScriptAndOpenEditor;
                rbSaveToFile.Checked = synchronizeType == SynchronizeType.ScriptToFile;
                rbExecuteToDatabase.Checked = synchronizeType == SynchronizeType.SynchronousUpdateProvidersMetadata;

                if (!rbExecuteToDatabase.Visible && rbExecuteToDatabase.Checked) {
                    rbOpenScriptInEditor.Checked = true;
                }

                chkOpenScriptInEditor.Checked = databaseSynchronizationWizard.Options.GetValue<bool>("OpenScriptInEditor");
                chkAppendTimestamp.Checked = databaseSynchronizationWizard.Options.GetValue<bool>("AppendTimestamp");


                LoadPagesStateFromRegistry();

                string filename = (string)databaseSynchronizationWizard.Options.GetValue("SynchronizationFileName");

                if (string.IsNullOrEmpty(filename)) {
                    filename = GenerateSynchronizationFileName(databaseSynchronizationWizard, SynchronizeType.ScriptToFile, lastPath);
                    databaseSynchronizationWizard.Options.SetValue("SynchronizationFileName", edOutFile.Text.Trim());
                }

                edOutFile.Text = Path.ChangeExtension(filename, null);
                chkRefreshAfter.Checked = databaseSynchronizationWizard.Options.GetValue<bool>("RefreshAfterSynchronization");

                if (databaseSynchronizationWizard.Options.IsOptionSupported("OpenScriptsFolder")) {
                    chkOpenFolder.Checked = databaseSynchronizationWizard.Options.GetValue<bool>("OpenScriptsFolder");
                }

                try {
                    if (!string.IsNullOrEmpty(edOutFile.Text)) {
                        lastPath = Path.GetDirectoryName(edOutFile.Text);
                    }
                }
                catch (PathTooLongException ex) {
                    lastPath = string.Empty;
                    Tracer.WriteException(ex);
                }
                catch (ArgumentException ex) {
                    lastPath = string.Empty;
                    Tracer.WriteException(ex);
                }
            }

            if (providerTo.Type == StorageTypes.FileFolder) {
                chkRefreshAfter.Checked = true;
                chkRefreshAfter.Enabled = false;
            }

            if (!databaseSynchronizationWizard.HasSelectedItem) {
                ShowWarning(CompareSR.WarningNoSelectedObjects);
            }

            databaseSynchronizationWizard.VerifyIfSchemaPermissionsMissing();

            UpdateButtons();
        }

        public override void SaveState() {
            Tracer.WriteInfoLine("SynchronizationOutputPage: Save state");
            base.SaveState();
            
            if (wasFileChoosen) {
                databaseSynchronizationWizard.CheckFileName = false;
            }
            else if (!databaseSynchronizationWizard.CheckFileName && (string)databaseSynchronizationWizard.Options.GetValue("SynchronizationFileName") != edOutFile.Text) {
                databaseSynchronizationWizard.CheckFileName = true;
            }

            if (rbOpenScriptInEditor.Checked) {
                databaseSynchronizationWizard.Options.SetValue("SynchronizeType", SynchronizeType.ScriptAndOpenEditor);
                databaseSynchronizationWizard.Options.SetValue("SynchronizationEditorFileName", GenerateSynchronizationFileName(databaseSynchronizationWizard, SynchronizeType.ScriptAndOpenEditor));
            }
            else if (rbSaveToFile.Checked) {
                databaseSynchronizationWizard.Options.SetValue("SynchronizeType", SynchronizeType.ScriptToFile);
            }
            else if (rbExecuteToDatabase.Checked) {
                databaseSynchronizationWizard.Options.SetValue("SynchronizeType", SynchronizeType.SynchronousUpdateProvidersMetadata);
            }

            databaseSynchronizationWizard.Options.SetValue("OpenScriptInEditor", chkOpenScriptInEditor.Checked);
            databaseSynchronizationWizard.Options.SetValue("RefreshAfterSynchronization", chkRefreshAfter.Checked);
            if (databaseSynchronizationWizard.Options.IsOptionSupported("OpenScriptsFolder")) {
                databaseSynchronizationWizard.Options.SetValue("OpenScriptsFolder", chkOpenFolder.Checked);
            }

            string filename = edOutFile.Text;
            if (!string.IsNullOrEmpty(filename)) {
                if (databaseSynchronizationWizard.Options.GetValue<SynchronizeType>("SynchronizeType") == SynchronizeType.ScriptToFile && databaseSynchronizationWizard.Options.GetValue<bool>("AppendTimestamp")) {
                    filename += "_" + DateTime.Now.ToString(databaseSynchronizationWizard.Options.GetValue<string>("TimeStampFormat"), CultureInfo.InvariantCulture) + ".sql";
                }
                else {
                    filename += ".sql";
                }
            }
            databaseSynchronizationWizard.Options.SetValue("SynchronizationFileName", filename.Trim());

            if (!string.IsNullOrEmpty(filename)) {
                try {
                    lastPath = Path.GetDirectoryName(filename) ?? string.Empty;
                }
                catch (ArgumentException) { }
            }

            SavePagesStateToRegistry();
            ((Devart.Shell.Wizards.Wizard)Wizard).ChangeSequence();
        }

        protected virtual void UpdateSynchronizationOptions(IMetadataProvider targetProvider) {
            if (rbExecuteToDatabase.Checked) {
                databaseSynchronizationWizard.Options.SetValue("SynchronizeType", SynchronizeType.SynchronousUpdateProvidersMetadata);
            }
        }

        #endregion

        #region Private variables
        private Devart.SytaTor.Controls.SourceTargetPanelLarge sourceTargetPanel;
        private SourceTargetPanelLargePresenter sourceTargetPanelPresenter;
        private TableLayoutPanel tlpLayout;
        private LabelControl lblWarningMessage;
        private bool wasFileChoosen;
        private FlowLayoutPanel pnAppendTimestamp;
        private CheckEdit chkAppendTimestamp;
        private string lastPath;
        private string Extension {
            get {
                return edOutFile.Properties.Buttons[0].Caption;
            }
            set {
                edOutFile.Properties.Buttons[0].Caption = value;
            }
        }
        #endregion
    }
}
