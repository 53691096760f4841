/*
 * Lets the user choose the files an export or import run uses: a dump file, a parameter file and,
 * for import only, an index file. LoadStateInternal fills the boxes from the hosting wizard, which
 * is either UtilityExportWizard or ImportWizard. For export it replaces them with defaults built
 * from the export mode, but only the first time or when the mode has changed. SaveState writes the
 * paths back together with an OverwriteFiles flag set: a flag is added for a path typed by hand
 * and cleared for a path picked through a dialog. Next is enabled only while both the dump path
 * and the parameter path are non-empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Devart.Data.Oracle;
using Devart.Shell.Common.Utils;

using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.Wizards.Export
{
    /// <summary>
    /// Summary description for UseFilePage.
    /// </summary>
    public class UseFilePage : Devart.Shell.Wizards.WizardPage
    {
        private Container components;
        private DevExpress.XtraEditors.LabelControl lbOut;
        private DevExpress.XtraEditors.SimpleButton btOut;
        private DevExpress.XtraEditors.TextEdit edIndex;
        private DevExpress.XtraEditors.LabelControl lbIndex;
        private DevExpress.XtraEditors.SimpleButton btParFile;
        private DevExpress.XtraEditors.TextEdit edParFile;
        private DevExpress.XtraEditors.SimpleButton btIndex;
        private DevExpress.XtraEditors.TextEdit edOut;
        private DevExpress.XtraEditors.LabelControl lbParfile;
        /// <summary>
        /// Together with _loadedmode, records which export mode the default paths were last built
        /// for, so that coming back to the page keeps the user's paths unless the mode has changed.
        /// </summary>
        private bool fPathsLoaded;
        /// <summary>
        /// Bit flags, one per file kind, copied from the wizard on load, adjusted by edits and
        /// dialogs, and written back in SaveState.
        /// </summary>
        private OverwriteFiles _overwriteMode;
        private Modes _loadedmode;

        private bool _utilityExport = true;

        /// <summary>
        /// Backs CanContinue; it starts true and is changed through SetNextEnabled as the text
        /// boxes change.
        /// </summary>
        private bool _exportNextEnabled = true;

        public UseFilePage(Devart.Shell.IWizard wizard)
            : base(wizard)
        {
            InitializeComponent();
            // Replaces the designer's literal texts with resource strings, so it must follow
            // InitializeComponent; the export branch below then overrides lbOut once more.
            InternalizeResources();

            _utilityExport = (wizard.Name == "UtilityExportWizard");
            if (!_utilityExport)
            {
                // InitializeComponent hides the index row, so it is shown only when the host is
                // not the utility export wizard.
                lbIndex.Visible = edIndex.Visible = btIndex.Visible = true;
            }
            else
            {
                lbOut.Text = Devart.SytaTor.Oracle.OracleSR.OutDump_Text;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The setter changes the flag without refreshing the buttons; SetNextEnabled is the path
        /// that also calls UpdateButtons.
        /// </summary>
        protected override bool CanContinue
        {
            get
            {
                return _exportNextEnabled;
            }
            set
            {
                _exportNextEnabled = value;
            }
        }

        protected override void LoadStateInternal(bool reload)
        {
            base.LoadStateInternal(reload);

            Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard _exporter = Wizard as Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard;
            if (_exporter != null)
            {
                string dumpPath, logPath;
                // The wizard's stored paths are shown first and stay on screen when the early
                // return below skips regeneration.
                _exporter.GetPaths(out dumpPath, out logPath);
                edOut.Text = dumpPath;
                edParFile.Text = logPath;
                _overwriteMode = _exporter.OverwriteFilesMode;

                // Returning to the page with the same mode keeps the current paths, including hand
                // edits.
                if (fPathsLoaded && _exporter.Mode == _loadedmode)
                    return;

                fPathsLoaded = true;
                _loadedmode = _exporter.Mode;
                string path = GetDefaultPath(_exporter.Mode, _exporter);

                edIndex.Text = path + "." + Constants.FileIndexDefExt;
                edOut.Text = path + "." + Constants.FileDumpDefExt;
                edParFile.Text = path + "_exp." + Constants.FileParamDefExt;

                // Generated defaults are not counted as user edits; without this, SaveState would
                // add overwrite flags for them.
                edOut.IsModified = edParFile.IsModified = edIndex.IsModified = false;
            }

            // Both casts are tried independently; a wizard of neither type leaves the boxes as
            // they are.
            ImportWizard _importer = Wizard as ImportWizard;
            if (_importer != null)
            {
                string dpath, ppath, ipath;
                _importer.GetPaths(out dpath, out ppath, out ipath);
                edOut.Text = dpath;
                edParFile.Text = ppath;
                edIndex.Text = ipath;
                _overwriteMode = _importer.OverwriteFiles;
            }
        }
        public override void SaveState()
        {
            base.SaveState();

            // A hand-edited parameter path asks for overwrite with either wizard.
            if (edParFile.IsModified)
                _overwriteMode |= OverwriteFiles.Config;

            Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard oExport = Wizard as Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard;
            if (oExport != null)
            {
                if (edOut.IsModified)
                    _overwriteMode |= OverwriteFiles.Dump;
                oExport.OverwriteFilesMode = _overwriteMode;
                oExport.SetPaths(edOut.Text, edParFile.Text);
            }

            ImportWizard oImport = Wizard as ImportWizard;
            if (oImport != null)
            {

                // For import, an edited index path adds its flag only when it is non-empty.
                if (edIndex.IsModified && edIndex.Text != String.Empty)
                    _overwriteMode |= OverwriteFiles.Index;
                oImport.OverwriteFiles = _overwriteMode;
                oImport.SetPaths(edOut.Text, edParFile.Text, edIndex.Text);
            }

            // Cleared so that a later SaveState does not add flags again for the same edits.
            edParFile.IsModified = false;
            edOut.IsModified = false;
            edIndex.IsModified = false;
        }

        private void SetNextEnabled(bool isEnabled)
        {
            // Buttons are refreshed only when the state actually changes.
            if (isEnabled != _exportNextEnabled)
            {
                _exportNextEnabled = isEnabled;
                UpdateButtons();
            }
        }

        /// <summary>
        /// Builds a folder-plus-base-name without extension. The name comes from the schema name
        /// when a schema is set, otherwise from the connection's database, and from the user id in
        /// some modes. A mode not in the switch returns an empty string, so the caller ends up with
        /// just the extensions. Example: User mode with ConnectMode equal to
        /// OracleConnectMode.Default's name gives DefaultPath\&lt;database&gt;_user, otherwise
        /// DefaultPath\&lt;user&gt;_users.
        /// </summary>
        private string GetDefaultPath(Modes mode, Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard e)
        {
            string database;
            if (e.Schema != null)
                database = e.Schema.Name;
            else
                database = e.ConnectionSupport.Database;

            string username = e.UserId;
            string path = string.Empty;
            switch (mode)
            {
                case Modes.Full:
                    path = System.IO.Path.Combine(DefaultPath, username + "_full");
                    break;
                case Modes.Tablespace:
                    path = System.IO.Path.Combine(DefaultPath, username + "_tablespaces");
                    break;
                case Modes.Table:
                    path = System.IO.Path.Combine(DefaultPath, database + "_tables");
                    break;
                case Modes.User:
                    if (e.ConnectMode == OracleConnectMode.Default.ToString())
                        path = System.IO.Path.Combine(DefaultPath, database + "_user");
                    else
                        path = System.IO.Path.Combine(DefaultPath, username + "_users");
                    break;
            }
            return path;
        }
        private bool ChooseOpenFile(ref string path, string filter, string title)
        {
            System.Windows.Forms.OpenFileDialog od = new System.Windows.Forms.OpenFileDialog();
            string dir, filename;
            FileUtils.DecomposePath(path, out dir, out filename);
            // The dialog opens in the file's own folder when that folder exists; otherwise it
            // opens in DefaultPath.
            if (DefaultPath != dir && System.IO.Directory.Exists(dir))
                od.InitialDirectory = dir;
            else
                od.InitialDirectory = DefaultPath;
            od.FileName = filename;
            od.CheckFileExists = true;
            od.CheckPathExists = true;
            od.RestoreDirectory = true;
            od.Filter = filter;
            od.Multiselect = false;
            od.Title = title;
            bool res = false;
            try
            {
                // An InvalidOperationException from the dialog is shown to the user and treated as
                // a cancel.
                res = od.ShowDialog(this) == System.Windows.Forms.DialogResult.OK;
            }
            catch (InvalidOperationException e)
            {
                Devart.Shell.ServiceManager.Messages.ShowError(this, e);
            }
            if (res)
            {
                path = od.FileName;
                // The chosen folder becomes the wizard's default folder, so later dialogs and
                // generated paths start there.
                DefaultPath = System.IO.Path.GetDirectoryName(path);
            }
            return res;
        }
        private bool ChooseSaveFile(ref string path, string defext, string filter, string title)
        {
            ValidatePathOptions options = ValidatePathOptions.FileUnknownExtension;

            // ValidatePath may rewrite path. When the result is Ok, the path is used as the file
            // name; otherwise whatever it holds is used as the starting folder.
            ValidatePathResult res = FileUtils.ValidatePath(ref path, DefaultPath, options, null);

            System.Windows.Forms.SaveFileDialog sd = new System.Windows.Forms.SaveFileDialog();
            sd.AddExtension = true;
            sd.DefaultExt = defext;
            sd.Filter = filter;
            sd.RestoreDirectory = true;

            if (res == ValidatePathResult.Ok)
            {
                sd.FileName = path;               
            }
            else
            {
                sd.InitialDirectory = path;
            }

            sd.OverwritePrompt = true;
            sd.Title = title;
            sd.ValidateNames = true;
            bool ok = sd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK;
            if (ok)
            {
                path = sd.FileName;
                DefaultPath = System.IO.Path.GetDirectoryName(path);
            }
            
            return ok;
        }
        /// <summary>
        /// Removes the extension but keeps the dot, so callers can insert a suffix before it.
        /// Example: C:\d\x.dmp becomes C:\d\x. (with a trailing dot).
        /// </summary>
        private string CorrectIndexPath(string path)
        {
            string _path = System.IO.Path.GetDirectoryName( path );
            _path = System.IO.Path.Combine( _path, 
                System.IO.Path.GetFileNameWithoutExtension( path ) );
            return _path + ".";
        }

        /// <summary>
        /// The cast depends on _utilityExport, so when the host is not the utility export wizard it
        /// has to be an ImportWizard or the cast throws.
        /// </summary>
        private string DefaultPath
        {
            get
            {
                if( _utilityExport )
                    return ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)Wizard).DumpDirectory;
                else
                    return ((ImportWizard)Wizard).DefaultFolder;
            }
            set
            {
                if (_utilityExport)
                    ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)Wizard).DumpDirectory = value;
                else
                    ((ImportWizard)Wizard).DefaultFolder = value;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btOut = new DevExpress.XtraEditors.SimpleButton();
            this.edOut = new DevExpress.XtraEditors.TextEdit();
            this.lbOut = new DevExpress.XtraEditors.LabelControl();
            this.btParFile = new DevExpress.XtraEditors.SimpleButton();
            this.edParFile = new DevExpress.XtraEditors.TextEdit();
            this.lbParfile = new DevExpress.XtraEditors.LabelControl();
            this.btIndex = new DevExpress.XtraEditors.SimpleButton();
            this.edIndex = new DevExpress.XtraEditors.TextEdit();
            this.lbIndex = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // btOut
            // 
            this.btOut.Location = new System.Drawing.Point(368, 40);
            this.btOut.Name = "btOut";
            this.btOut.Size = new System.Drawing.Size(75, 21);
            this.btOut.TabIndex = 2;
            this.btOut.Click += new System.EventHandler(this.OnbtOutClick);
            // 
            // edOut
            // 
            this.edOut.Location = new System.Drawing.Point(48, 40);
            this.edOut.Name = "edOut";
            this.edOut.Size = new System.Drawing.Size(304, 21);
            this.edOut.TabIndex = 1;
            this.edOut.Text = "";
            this.edOut.TextChanged += new System.EventHandler(this.OnEdFileNameChange);
            // 
            // lbOut
            // 
            this.lbOut.AutoSize = true;
            this.lbOut.Location = new System.Drawing.Point(48, 24);
            this.lbOut.Name = "lbOut";
            this.lbOut.Size = new System.Drawing.Size(91, 14);
            this.lbOut.TabIndex = 0;
            // 
            // btParFile
            // 
            this.btParFile.Location = new System.Drawing.Point(368, 88);
            this.btParFile.Name = "btParFile";
            this.btParFile.Size = new System.Drawing.Size(75, 21);
            this.btParFile.TabIndex = 5;
            this.btParFile.Click += new System.EventHandler(this.OnbtParFileClick);
            // 
            // edParFile
            // 
            this.edParFile.Location = new System.Drawing.Point(48, 88);
            this.edParFile.Name = "edParFile";
            this.edParFile.Size = new System.Drawing.Size(304, 21);
            this.edParFile.TabIndex = 4;
            this.edParFile.Text = "";
            this.edParFile.TextChanged += new System.EventHandler(this.OnEdFileNameChange);
            // 
            // lbParfile
            // 
            this.lbParfile.AutoSize = true;
            this.lbParfile.Location = new System.Drawing.Point(48, 72);
            this.lbParfile.Name = "lbParfile";
            this.lbParfile.Size = new System.Drawing.Size(78, 14);
            this.lbParfile.TabIndex = 3;
            // 
            // btIndex
            // 
            this.btIndex.Location = new System.Drawing.Point(368, 136);
            this.btIndex.Name = "btIndex";
            this.btIndex.Size = new System.Drawing.Size(75, 21);
            this.btIndex.TabIndex = 8;
            this.btIndex.Visible = false;
            this.btIndex.Click += new System.EventHandler(this.OnbtIndexClick);
            // 
            // edIndex
            // 
            this.edIndex.Location = new System.Drawing.Point(48, 136);
            this.edIndex.Name = "edIndex";
            this.edIndex.Size = new System.Drawing.Size(304, 21);
            this.edIndex.TabIndex = 7;
            this.edIndex.Text = "";
            this.edIndex.Visible = false;
            // 
            // lbIndex
            // 
            this.lbIndex.AutoSize = true;
            this.lbIndex.Location = new System.Drawing.Point(48, 120);
            this.lbIndex.Name = "lbIndex";
            this.lbIndex.Size = new System.Drawing.Size(55, 14);
            this.lbIndex.TabIndex = 6;
            this.lbIndex.Visible = false;
            // 
            // UseFilePage
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btIndex,
                                                                          this.edIndex,
                                                                          this.lbIndex,
                                                                          this.btOut,
                                                                          this.edOut,
                                                                          this.lbOut,
                                                                          this.btParFile,
                                                                          this.edParFile,
                                                                          this.lbParfile});
            this.Location = new System.Drawing.Point(0, 72);
            this.Name = "UseFilePage";
            this.Size = new System.Drawing.Size(500, 270);
            this.ResumeLayout(false);
            this.btOut.Text = "Browse...";
            this.lbOut.Text = "&Export dump file:";
            this.btParFile.Text = "Browse...";
            this.lbParfile.Text = "&Parameter file:";
            this.btIndex.Text = "Browse...";
            this.lbIndex.Text = "&Index file:";
        }
        #endregion

        private void InternalizeResources()
        {
            this.btOut.Text = Devart.SytaTor.Oracle.OracleWizardsRes.UseFilePage_btOut_Text;
            this.lbOut.Text = Devart.SytaTor.Oracle.OracleWizardsRes.UseFilePage_lbOut_Text;
            this.btParFile.Text = Devart.SytaTor.Oracle.OracleWizardsRes.UseFilePage_btParFile_Text;
            this.lbParfile.Text = Devart.SytaTor.Oracle.OracleWizardsRes.UseFilePage_lbParfile_Text;
            this.btIndex.Text = Devart.SytaTor.Oracle.OracleWizardsRes.UseFilePage_btIndex_Text;
            this.lbIndex.Text = Devart.SytaTor.Oracle.OracleWizardsRes.UseFilePage_lbIndex_Text;
        }

        private void OnbtParFileClick(object sender, System.EventArgs e)
        {
            string path = edParFile.Text;
            string filter = string.Format("{0}|{1}", OracleSR.FileParamFilter, Devart.Shell.GlossaryRes.AnyFileFilter);
            if (ChooseSaveFile(ref path, Constants.FileParamDefExt, filter, OracleSR.FileParamTitle))
            {
                edParFile.Text = path;
                edParFile.IsModified = false;
                // A path confirmed through the save dialog, which prompts before overwriting,
                // drops the Config flag.
                _overwriteMode &= ~OverwriteFiles.Config;
            }
        }
        private void OnbtOutClick(object sender, System.EventArgs e)
        {
            string path = edOut.Text;
            string filter = string.Format("{0}|{1}", OracleSR.FileDumpFilter, Devart.Shell.GlossaryRes.AnyFileFilter);
            bool res;

            if (_utilityExport)
                res = ChooseSaveFile(ref path, Constants.FileDumpDefExt, filter, OracleSR.FileDumpTitle);
            else
                res = ChooseOpenFile(ref path, filter, OracleSR.FileDumpTitle);

            if (res)
            {
                edOut.Text = path;
                edOut.IsModified = false;
                _overwriteMode &= ~OverwriteFiles.Dump;

                string p = CorrectIndexPath(edOut.Text);

                // The parameter path follows the new dump path unless the user has hand-edited a
                // non-empty parameter path.
                if (!edParFile.IsModified || edParFile.Text == String.Empty)
                {
                    // Example: dump C:\d\x.dmp gives p = C:\d\x., and inserting _exp before the
                    // final dot gives C:\d\x_exp. followed by the parameter extension; import
                    // inserts _imp instead.
                    string nextpath = p.Insert(p.Length - 1, (_utilityExport) ? "_exp" : "_imp") + Constants.FileParamDefExt;
                    // A generated name that differs from the current one was never confirmed in a
                    // dialog, so it is flagged for overwrite.
                    if (edParFile.Text != nextpath)
                        _overwriteMode |= OverwriteFiles.Config;
                    edParFile.Text = nextpath;
                }
            }
        }

        private void OnbtIndexClick(object sender, System.EventArgs e)
        {
            string path = edIndex.Text;
            string filter = string.Format("{0}|{1}", OracleSR.FileIndexFilter, Devart.Shell.GlossaryRes.AnyFileFilter);
            if (ChooseSaveFile(ref path, Constants.FileIndexDefExt, filter, OracleSR.FileIndexTitle))
            {
                edIndex.Text = path;
                edIndex.IsModified = false;
                _overwriteMode &= ~OverwriteFiles.Index;
            }
        }

        /// <summary>
        /// Attached only to the dump and parameter boxes; the index path never affects Next.
        /// </summary>
        private void OnEdFileNameChange(object sender, System.EventArgs e)
        {
            SetNextEnabled(edOut.Text != string.Empty && edParFile.Text != string.Empty);
        }
    }
}
