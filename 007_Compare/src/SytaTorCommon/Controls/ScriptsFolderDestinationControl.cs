/*
 * A WinForms control lets the user choose a scripts folder as a comparison destination, along with
 * a server version and a default collation, and exposes these through a get/set interface keyed by
 * DestinationProperty. When the folder value changes, the path goes into a lazily resolved
 * metadata provider, which is loaded, and its server version and collation are copied into the
 * combo boxes when those lists contain them. Each change is reported through
 * BindablePropertyChanged, tagged with the property kind. UpdateProperty writes the combo values
 * back into the provider. NeedChangeProvider compares another provider's folder, collation and
 * version with this control's own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
    public class ScriptsFolderDestinationControl : ScalableControl, IDestination, IBindablePropertyProvider<DestinationProperty>
    {
        /// <summary>
        /// Resolves the metadata provider, the comparison service and the database provider used
        /// when creating a folder.
        /// </summary>
        private readonly IIocContainer _container;
        /// <summary>
        /// Set through RemoveEmptyFolders. It shows or hides the folder editor's third button and
        /// its empty-value prompt.
        /// </summary>
        private bool _removeEmptyFolders;
        /// <summary>
        /// Set through UseAnotherProperties. When true, the checkbox is visible, and checking it
        /// disables the version and collation combos.
        /// </summary>
        private bool _useSameProperties;
        /// <summary>
        /// Starts true. It controls the folder editor's second button and whether the version and
        /// collation combos can be enabled.
        /// </summary>
        private bool _showBrowseButtons = true;
        private ScriptFolderMetadataProvider _scriptsFolderMetadataProvider;

        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.FlowLayoutPanel pnButtons;
        private DevExpress.XtraEditors.LabelControl lbScriptsFolder;
        protected Devart.SytaTor.UI.ScriptsFolderComboBox cbScriptsFolder;
        private DevExpress.XtraEditors.LabelControl lbServerVersion;
        protected Devart.Shell.Controls.ComboBoxWithActiveItem cbServerVersion;
        private DevExpress.XtraEditors.LabelControl lbDefaultCollation;
        protected Devart.Shell.Controls.ComboBoxWithActiveItem cbDefaultCollation;
        protected DevExpress.XtraEditors.CheckEdit chkUseAnotherProps;

        /// <summary>
        /// Localization runs after InitializeComponent because it overwrites the designer texts.
        /// LoadControlData runs after _container is assigned, so an override of
        /// LoadServerVersionsItems called from here can use the container.
        /// </summary>
        public ScriptsFolderDestinationControl(IIocContainer container)
        {
            InitializeComponent();
            LocalizeComponent();
            _container = container;
            base.DoubleBuffered = true;

            LoadControlData();
        }


        public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

        /// <summary>
        /// Resolved on first access and then cached. The cast to the concrete type throws
        /// InvalidCastException if the container returns another implementation.
        /// </summary>
        protected ScriptFolderMetadataProvider ScriptsFolderMetadataProvider
        {
            get
            {
                if (_scriptsFolderMetadataProvider == null)
                    _scriptsFolderMetadataProvider = (ScriptFolderMetadataProvider)_container.Resolve<IScriptFolderMetadataProvider>();
                return _scriptsFolderMetadataProvider;
            }
        }

        protected internal virtual void OnPropertyChanged()
        {
            OnPropertyChanged(DestinationProperty.Folder);
        }

        /// <summary>
        /// The sender defaults to this control. The combo handlers pass the combo itself instead.
        /// </summary>
        protected internal virtual void OnPropertyChanged(DestinationProperty property, object sender = null)
        {
            BindablePropertyChanged?.Invoke(sender ?? this, new PropertyChangedEventArgs<DestinationProperty>(property));
        }

        /// <summary>
        /// Hook for derived controls to fill the version list. It is called between clearing the
        /// list and marking the combo Initialized.
        /// </summary>
        protected virtual void LoadServerVersionsItems()
        {
        }

        /// <summary>
        /// Goes through SetProperty, so an empty provider version is ignored. A non-empty version
        /// sets the combo and raises ServerVersion.
        /// </summary>
        protected virtual void SetServerVersion()
        {
            SetProperty(DestinationProperty.ServerVersion, ScriptsFolderMetadataProvider.ServerVersion);
        }

        /// <summary>
        /// The version and collation combos are enabled only when a folder path is set, browse
        /// buttons are shown, and the checkbox is either hidden or unchecked. For example, with a
        /// path set, browse buttons on, _useSameProperties true and the box checked, both combos
        /// are disabled.
        /// </summary>
        protected virtual void UpdateControlsVisibility()
        {
            chkUseAnotherProps.Visible = _useSameProperties;
            cbDefaultCollation.Enabled = cbServerVersion.Enabled = !string.IsNullOrEmpty(cbScriptsFolder.ScriptsFolderPath)
                && _showBrowseButtons
                && (!chkUseAnotherProps.Checked || !chkUseAnotherProps.Visible);
        }

        private void ClearServerVersionsItems()
        {
            cbServerVersion.Properties.Items.Clear();
            // Marked uninitialized while the items are refilled. LoadControlData sets it back to
            // true afterwards.
            cbServerVersion.Initialized = false;
        }

        private void LoadControlData()
        {
            ClearServerVersionsItems();
            LoadServerVersionsItems();
            cbServerVersion.Initialized = true;
        }

        /// <summary>
        /// Opens the export form in scripts-folder mode, seeded from the default connection for
        /// this control's database provider. On OK the chosen path becomes the folder value.
        /// </summary>
        private void CreateScriptsFolder()
        {
            using (IDataSourceExportForm form = _container.Resolve<IComparisonService>().Container.Resolve<IDataSourceExportForm>())
            {
                IDataConnection connection = ServiceManager.GetService<IDataConnectionService>()
                    .GetDefaultConnection(_container.Resolve<IDatabaseProvider>().Guid);
                // A database name is passed only when server information is available and the
                // database is not a system database; otherwise null is passed. The cast requires
                // GetProperty to return a bool.
                string database = connection?.ConnectionSupport?.ServerInformation == null
                    || (bool)connection.ConnectionSupport.ServerInformation.GetProperty("IsSystemDatabase", new object[] { connection.ConnectionSupport.Database })
                    ? null
                    : connection.ConnectionSupport.Database;
                form.InitFromDb(connection, database, StorageTypes.ScriptsFolder);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    string path = form.DestinationPath;
                    bool samePath = string.Equals(cbScriptsFolder.ScriptsFolderPath, path);
                    cbScriptsFolder.EditValue = path;
                    // Assigning the same path again is not a change of EditValue, so Folder is
                    // raised explicitly to let listeners react anyway.
                    if (samePath)
                        OnPropertyChanged(DestinationProperty.Folder);
                }
            }

            // Runs whether or not the dialog was confirmed. It adds the current path to the
            // drop-down once, and the Contains check prevents duplicates.
            if (!string.IsNullOrEmpty(cbScriptsFolder.ScriptsFolderPath) && !cbScriptsFolder.Properties.Items.Contains(cbScriptsFolder.ScriptsFolderPath))
                cbScriptsFolder.Properties.Items.Add(cbScriptsFolder.ScriptsFolderPath);
        }

        /// <summary>
        /// Indicates that source is valid (that means that current target may be compared with a source)
        /// </summary>
        public virtual bool IsValid
        {
            // Needs an existing directory and non-empty strings in both combos. An EditValue that
            // is not a string counts as empty because of the as-cast.
            get {
                return !string.IsNullOrEmpty(cbScriptsFolder.ScriptsFolderPath) && Directory.Exists(cbScriptsFolder.ScriptsFolderPath)
                    && !string.IsNullOrEmpty(cbServerVersion.EditValue as string) && !string.IsNullOrEmpty(cbDefaultCollation.EditValue as string);
            }
        }

        #region IDestination Members
        /// <summary>
        /// Indicates that source may be copied to the destination
        /// </summary>
        #region IDestination Members

        public bool CanCopy
        {
            get { return true; }
        }

        public bool IsBusy
        {
            get { return false; }
        }

        #endregion

        public StorageTypes Type
        {
            get { return StorageTypes.ScriptsFolder; }
        }

        /// <summary>
        /// Reports true for the seven kinds listed and false for any other kind.
        /// </summary>
        public virtual bool IsPropertySupported(DestinationProperty property)
        {
            switch (property)
            {
                case DestinationProperty.Folder:
                case DestinationProperty.ServerVersion:
                case DestinationProperty.Collation:
                case DestinationProperty.UseScriptatorFolderOptions:
                case DestinationProperty.ShowBrowseButtons:
                case DestinationProperty.RemoveEmptyFolders:
                case DestinationProperty.MetadataProvider:
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// ServerVersion and Collation return the raw EditValue objects. Any kind not listed throws
        /// NotSupportedException.
        /// </summary>
        public virtual object GetProperty(DestinationProperty property)
        {
            switch (property)
            {
                case DestinationProperty.Folder:
                    {
                        return cbScriptsFolder.ScriptsFolderPath;
                    }
                case DestinationProperty.ServerVersion:
                    {
                        return cbServerVersion.EditValue;
                    }
                case DestinationProperty.Collation:
                    {
                        return cbDefaultCollation.EditValue;
                    }
                case DestinationProperty.SchemaName:
                    {
                        return ScriptsFolderMetadataProvider.SchemaName;
                    }
                case DestinationProperty.ShowBrowseButtons:
                    {
                        return _showBrowseButtons;
                    }
                case DestinationProperty.RemoveEmptyFolders:
                    {
                        return _removeEmptyFolders;
                    }
                case DestinationProperty.UseAnotherProperties:
                    {
                        return _useSameProperties;
                    }
                case DestinationProperty.UseScriptatorFolderOptions:
                    {
                        return chkUseAnotherProps.Checked;
                    }
                case DestinationProperty.MetadataProvider:
                    {
                        return ScriptsFolderMetadataProvider;
                    }
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
        }

        /// <summary>
        /// The string kinds ignore null or empty values and raise nothing. The bool kinds unbox
        /// value directly, so null throws NullReferenceException and a non-bool throws
        /// InvalidCastException.
        /// </summary>
        public virtual void SetProperty(DestinationProperty property, object value)
        {
            var valueString = value as string;

            switch (property)
            {
                case DestinationProperty.Folder:

                    var folderValue = value as string;
                    if (!string.IsNullOrEmpty(valueString))
                    {
                        // After Initialize, the Folder change is raised explicitly through the
                        // parameterless overload.
                        cbScriptsFolder.Initialize(folderValue);
                        OnPropertyChanged();
                    }
                    break;

                case DestinationProperty.ServerVersion:

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        cbServerVersion.EditValue = valueString;
                        OnPropertyChanged(property);
                    }
                    break;
                case DestinationProperty.Collation:

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        cbDefaultCollation.EditValue = valueString;
                        OnPropertyChanged(property);
                    }
                    break;
                case DestinationProperty.ShowBrowseButtons:

                    _showBrowseButtons = (bool)value;
                    // Changes only the button at index 1. UpdateControlsVisibility then
                    // re-evaluates whether the combos are enabled.
                    cbScriptsFolder
                        .Properties.Buttons[1].Visible = _showBrowseButtons;
                    UpdateControlsVisibility();
                    break;

                case DestinationProperty.RemoveEmptyFolders:
                    _removeEmptyFolders = (bool)value;
                    cbScriptsFolder
                        .Properties.Buttons[2].Visible = _removeEmptyFolders;
                    // The prompt text is set only while _removeEmptyFolders is true and is cleared
                    // otherwise.
                    cbScriptsFolder.Properties.NullValuePrompt = _removeEmptyFolders ? SR.ClickEllipsisToSelectFolder : null;
                    cbScriptsFolder.Properties.NullValuePromptShowForEmptyValue = true;
                    break;
                case DestinationProperty.UseAnotherProperties:

                    _useSameProperties = (bool)value;
                    UpdateControlsVisibility();
                    break;

                case DestinationProperty.UseScriptatorFolderOptions:
                    
                    // A changed Checked value raises CheckedChanged, which reapplies
                    // UpdateControlsVisibility.
                    chkUseAnotherProps.Checked = (bool)value;
                    break;

                case DestinationProperty.CheckBoxText:

                    // The cast throws InvalidCastException for a non-string value.
                    chkUseAnotherProps.Text = (string)value;
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Copies the combo values into the metadata provider. Folder is a no-op here because the
        /// folder handler already sets the provider path. ServerVersion calls ToString, so a null
        /// EditValue throws.
        /// </summary>
        public virtual void UpdateProperty(DestinationProperty property)
        {
            switch (property)
            {
                case DestinationProperty.Folder:
                    break;
                case DestinationProperty.ServerVersion:
                    ScriptsFolderMetadataProvider.ServerVersion = GetProperty(property).ToString();
                    break;
                case DestinationProperty.Collation:
                    ScriptsFolderMetadataProvider.Collation = (string)GetProperty(property);
                    break;
            }
        }

        /// <summary>
        /// Returns true when there is no provider or it is not a scripts-folder provider. Otherwise
        /// it compares the folder with this control's path, and the collation and version with this
        /// control's own provider. For example, the same path and collation with a different
        /// version gives true.
        /// </summary>
        public bool NeedChangeProvider(IMetadataProvider provider)
        {
            if (provider == null || provider.Type != StorageTypes.ScriptsFolder)
                return true;
            var scriptsFolderMetadataProvider = provider as ScriptFolderMetadataProvider;
            return scriptsFolderMetadataProvider.FolderPath != cbScriptsFolder.ScriptsFolderPath
                || scriptsFolderMetadataProvider.Collation != ScriptsFolderMetadataProvider.Collation
                || scriptsFolderMetadataProvider.ServerVersion != ScriptsFolderMetadataProvider.ServerVersion;
        }

        /// <summary>
        /// Uses string ==, so the comparison is ordinal and case-sensitive. Non-string values from
        /// the target become null before comparing.
        /// </summary>
        public bool Equals(IDestination target)
        {
            return cbScriptsFolder.ScriptsFolderPath == target.GetProperty(DestinationProperty.Folder) as string &&
                cbServerVersion.EditValue as string == target.GetProperty(DestinationProperty.ServerVersion) as string &&
                cbDefaultCollation.EditValue as string == target.GetProperty(DestinationProperty.Collation) as string;
        }

        /// <summary>
        /// Folder is copied first; if setting it reloads the provider and fills the combos, the
        /// collation and version copied afterwards still end up in place. Empty source values are
        /// skipped and leave the current values unchanged.
        /// </summary>
        public void CopyFrom(IDestination source)
        {
            this.SetProperty(DestinationProperty.Folder, source.GetProperty(DestinationProperty.Folder));
            this.SetProperty(DestinationProperty.Collation, source.GetProperty(DestinationProperty.Collation));
            this.SetProperty(DestinationProperty.ServerVersion, source.GetProperty(DestinationProperty.ServerVersion));
        }
        #endregion

        /// <summary>
        /// The enabled state is refreshed before the empty check, so clearing the path disables the
        /// combos.
        /// </summary>
        private void cbScriptsFolder_EditValueChanged(object sender, EventArgs e)
        {
            UpdateControlsVisibility();
            if (string.IsNullOrEmpty(cbScriptsFolder.ScriptsFolderPath))
                return;

            try
            {
                ScriptsFolderMetadataProvider.FolderPath = cbScriptsFolder.ScriptsFolderPath;
                // The version is taken from the provider when the list contains it; otherwise
                // SetServerVersion applies it. The collation is applied only when listed. The
                // field is used directly because the getter above has already populated it.
                ScriptsFolderMetadataProvider.Load();

                if (cbServerVersion.Properties.Items.Contains(_scriptsFolderMetadataProvider.ServerVersion))
                    cbServerVersion.EditValue = _scriptsFolderMetadataProvider.ServerVersion;
                else
                    SetServerVersion();

                if (cbDefaultCollation.Properties.Items.Contains(_scriptsFolderMetadataProvider.Collation))
                    cbDefaultCollation.EditValue = _scriptsFolderMetadataProvider.Collation;
            }
            catch (Exception ex)
            {
                // Failures are swallowed unless their inner exception is a MessageException, which
                // is rethrown. In both the success and swallowed cases, Folder is raised
                // afterwards.
                if (ex.InnerException is MessageException)
                    throw ex.InnerException;
            }

            OnPropertyChanged();
        }

        /// <summary>
        /// Passes the combo as the sender so listeners can tell which editor changed.
        /// </summary>
        private void cbServerVersion_EditValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(DestinationProperty.ServerVersion, sender);
        }

        private void cbDefaultCollation_EditValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(DestinationProperty.Collation, sender);
        }

        private void chkUseAnotherProps_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsVisibility();
        }

        /// <summary>
        /// Only the Ellipsis button starts folder creation. Other buttons are ignored here.
        /// </summary>
        private void cbScriptsFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
                CreateScriptsFolder();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one column of eight rows, with the three combo rows fixed at 20 pixels.
        /// Both combos start disabled and uninitialized, with text entry turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lbScriptsFolder = new DevExpress.XtraEditors.LabelControl();
            this.cbScriptsFolder = new Devart.SytaTor.UI.ScriptsFolderComboBox();
            this.pnButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.lbServerVersion = new DevExpress.XtraEditors.LabelControl();
            this.cbServerVersion = new Devart.Shell.Controls.ComboBoxWithActiveItem();
            this.lbDefaultCollation = new DevExpress.XtraEditors.LabelControl();
            this.cbDefaultCollation = new Devart.Shell.Controls.ComboBoxWithActiveItem();
            this.chkUseAnotherProps = new DevExpress.XtraEditors.CheckEdit();
            this.tlpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbScriptsFolder.Properties)).BeginInit();
            this.pnButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbServerVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultCollation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseAnotherProps.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.AutoSize = true;
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLayout.Controls.Add(this.lbScriptsFolder, 0, 0);
            this.tlpLayout.Controls.Add(this.cbScriptsFolder, 0, 1);
            this.tlpLayout.Controls.Add(this.pnButtons, 0, 2);
            this.tlpLayout.Controls.Add(this.lbServerVersion, 0, 3);
            this.tlpLayout.Controls.Add(this.cbServerVersion, 0, 4);
            this.tlpLayout.Controls.Add(this.lbDefaultCollation, 0, 5);
            this.tlpLayout.Controls.Add(this.cbDefaultCollation, 0, 6);
            this.tlpLayout.Controls.Add(this.chkUseAnotherProps, 0, 7);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 8;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.Size = new System.Drawing.Size(100, 274);
            this.tlpLayout.TabIndex = 0;
            // 
            // lbScriptsFolder
            // 
            this.lbScriptsFolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbScriptsFolder.Location = new System.Drawing.Point(0, 0);
            this.lbScriptsFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbScriptsFolder.Name = "lbScriptsFolder";
            this.lbScriptsFolder.Size = new System.Drawing.Size(115, 13);
            this.lbScriptsFolder.TabIndex = 0;
            this.lbScriptsFolder.Text = "Database &scripts folder:";
            // 
            // cbScriptsFolder
            // 
            this.cbScriptsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbScriptsFolder.ForceRefresh = true;
            this.cbScriptsFolder.Location = new System.Drawing.Point(0, 17);
            this.cbScriptsFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.cbScriptsFolder.Name = "cbScriptsFolder";
            this.cbScriptsFolder.Size = new System.Drawing.Size(100, 20);
            this.cbScriptsFolder.TabIndex = 1;
            this.cbScriptsFolder.InplaceNewButtonVisible = true;
            this.cbScriptsFolder.Properties.DynamicPopupWidth = true;
            this.cbScriptsFolder.EditValueChanged += new System.EventHandler(this.cbScriptsFolder_EditValueChanged);
            this.cbScriptsFolder.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbScriptsFolder_ButtonClick);
            // 
            // pnButtons
            // 
            this.pnButtons.AutoSize = true;
            this.pnButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnButtons.Location = new System.Drawing.Point(0, 45);
            this.pnButtons.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnButtons.Name = "pnButtons";
            this.pnButtons.Size = new System.Drawing.Size(144, 32);
            this.pnButtons.TabIndex = 3;
            // 
            // lbServerVersion
            // 
            this.lbServerVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbServerVersion.Location = new System.Drawing.Point(0, 85);
            this.lbServerVersion.Margin = new System.Windows.Forms.Padding(0, 8, 8, 4);
            this.lbServerVersion.Name = "lbServerVersion";
            this.lbServerVersion.Size = new System.Drawing.Size(74, 13);
            this.lbServerVersion.TabIndex = 5;
            this.lbServerVersion.Text = "Server &Version:";
            // 
            // cbServerVersion
            // 
            this.cbServerVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbServerVersion.CanBeEmpty = false;
            this.cbServerVersion.Enabled = false;
            this.cbServerVersion.ForceRefresh = true;
            this.cbServerVersion.Initialized = false;
            this.cbServerVersion.Location = new System.Drawing.Point(0, 102);
            this.cbServerVersion.Margin = new System.Windows.Forms.Padding(0);
            this.cbServerVersion.Name = "cbServerVersion";
            this.cbServerVersion.Properties.AutoComplete = false;
            this.cbServerVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbServerVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbServerVersion.Size = new System.Drawing.Size(100, 20);
            this.cbServerVersion.TabIndex = 1;
            this.cbServerVersion.EditValueChanged += new System.EventHandler(this.cbServerVersion_EditValueChanged);
            // 
            // lbDefaultCollation
            // 
            this.lbDefaultCollation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbDefaultCollation.Location = new System.Drawing.Point(0, 130);
            this.lbDefaultCollation.Margin = new System.Windows.Forms.Padding(0, 8, 8, 4);
            this.lbDefaultCollation.Name = "lbDefaultCollation";
            this.lbDefaultCollation.Size = new System.Drawing.Size(83, 13);
            this.lbDefaultCollation.TabIndex = 7;
            this.lbDefaultCollation.Text = "De&fault Collation:";
            // 
            // cbDefaultCollation
            // 
            this.cbDefaultCollation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDefaultCollation.CanBeEmpty = false;
            this.cbDefaultCollation.Enabled = false;
            this.cbDefaultCollation.ForceRefresh = true;
            this.cbDefaultCollation.Initialized = false;
            this.cbDefaultCollation.Location = new System.Drawing.Point(0, 147);
            this.cbDefaultCollation.Margin = new System.Windows.Forms.Padding(0);
            this.cbDefaultCollation.Name = "cbDefaultCollation";
            this.cbDefaultCollation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDefaultCollation.Properties.PopupSizeable = true;
            this.cbDefaultCollation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDefaultCollation.Size = new System.Drawing.Size(100, 20);
            this.cbDefaultCollation.TabIndex = 2;
            this.cbDefaultCollation.EditValueChanged += new System.EventHandler(this.cbDefaultCollation_EditValueChanged);
            // 
            // chkUseAnotherProps
            // 
            this.chkUseAnotherProps.Location = new System.Drawing.Point(0, 175);
            this.chkUseAnotherProps.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.chkUseAnotherProps.Name = "chkUseAnotherProps";
            this.chkUseAnotherProps.Properties.AutoWidth = true;
            this.chkUseAnotherProps.Properties.Caption = "Use database properties";
            this.chkUseAnotherProps.Size = new System.Drawing.Size(140, 19);
            this.chkUseAnotherProps.TabIndex = 8;
            this.chkUseAnotherProps.CheckedChanged += new System.EventHandler(this.chkUseAnotherProps_CheckedChanged);
            // 
            // ScriptsFolderDestinationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tlpLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ScriptsFolderDestinationControl";
            this.Size = new System.Drawing.Size(100, 274);
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbScriptsFolder.Properties)).EndInit();
            this.pnButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbServerVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultCollation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseAnotherProps.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Replaces the designer's literal texts with resource strings, so it must run after
        /// InitializeComponent.
        /// </summary>
        private void LocalizeComponent()
        {
            lbScriptsFolder.Text = CompareRes.ScriptsFolderDestinationControl_lbScriptsFolder_Text;
            lbServerVersion.Text = CompareRes.ScriptsFolderDestinationControl_lbServerVersion_Text;
            lbDefaultCollation.Text = CompareRes.ScriptsFolderDestinationControl_lbDefaultCollation_Text;
            chkUseAnotherProps.Properties.Caption = CompareRes.ScriptsFolderDestinationControl_chkUseAnotherProps_Properties_Caption;
        }
    }
}
