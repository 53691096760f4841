/*
 * Shows a dialog that exports one data source (a database, a snapshot or a scripts folder) to a
 * snapshot or a scripts folder. One of the InitFrom methods builds a DataSourceExportModel, and
 * InitializeViewModel resolves a view model for it from the IoC container, binds the editors to it
 * and starts validation. A NavigationFrame switches between the settings page and a progress page,
 * and progress is mirrored on the Windows taskbar. The source editor in the middle of the settings
 * page is swapped whenever the view model's SourceType changes. The last destination paths chosen
 * with OK are stored in the registry and become the default paths next time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.Interfaces;
using Devart.SytaTor.Resources;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Taskbar;
using Padding = System.Windows.Forms.Padding;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The IWindow and IDialog members at the end are implemented explicitly and forward to the
	/// Form members.
	/// </summary>
	public class DataSourceExportForm : SizeableDialog, IDataSourceExportForm, IStandaloneWindow, IWindow, IDialog
	{
		/// <summary>
		/// Cache of source editors by source type, filled lazily by UpdateSourceControl, so
		/// switching back to a type reuses the same control and its bound values.
		/// </summary>
		private readonly Dictionary<StorageTypes, Control> sourceControls = new Dictionary<StorageTypes, Control>();
		private DataSourceExportViewModel viewModel;
		private StorageTypes storageType;
		private IIocContainer iocContainer;
		/// <summary>
		/// Overlay handle set by tmValidate_Tick and passed by ref to WaitOverlayControl.Close in
		/// EndValidateSource.
		/// </summary>
		private WaitOverlayControlHandle waitHandle;
		private bool closeAfterCreate;
		private IHelpContext helpContext;
		private NavigationFrame frmMain;
		private NavigationPage npCreateScriptsFolder;
		private NavigationPage npProgressBar;
		private DLabelControl lbError;
		private DLabelControl lbDestinationPath;
		private DLabelControl lbOperationType;
		private DImageComboBoxEdit cbSourceType;
		private DImageComboBoxEdit cbDestinationType;
		private DButtonEdit edPath;
		private DCheckEdit chkCompress;
		private DCheckEdit chkIncludeData;
		private DCheckEdit chkDecrypt;
		private DSimpleButton btScriptsFolderStructure;
		private PanelControl pnSourceContainer;
		private DSimpleButton btOk;
		private DSimpleButton btCancel;
		private DSimpleButton btSaveCmdLine;
		private DProgressBarControl pbProgress;
		/// <summary>
		/// Delay timer: a validation that ends within its 300 ms interval never shows the wait
		/// overlay.
		/// </summary>
		private System.Windows.Forms.Timer tmValidate;

		/// <summary>
		/// Only builds the controls. One of the InitFrom methods must be called afterwards, because
		/// viewModel, which most properties and handlers read, stays null until then.
		/// </summary>
		public DataSourceExportForm(IIocContainer container)
		{
            iocContainer = container;
			InitializeComponent();
		}

		/// <summary>
		/// These accessors give other code in the assembly direct access to the dialog's buttons,
		/// editors and progress bar.
		/// </summary>
		internal DSimpleButton OkButton => btOk;

		internal DSimpleButton CancelDialogButton => btCancel;

		internal DSimpleButton ScriptsFolderStructureButton => btScriptsFolderStructure;

		internal DButtonEdit PathEdit => edPath;

		internal DImageComboBoxEdit SourceTypeComboBox => cbSourceType;

		internal DImageComboBoxEdit DestinationTypeComboBox => cbDestinationType;

		internal DLabelControl OperationTypeLabel => lbOperationType;

		internal DProgressBarControl ProgressControl => pbProgress;

		/// <summary>
		/// Reads through to the view model, so it throws NullReferenceException if no InitFrom
		/// method has run yet.
		/// </summary>
		public StorageTypes DestinationType
		{
			get { return viewModel.DestinationType; }
		}

		public string DestinationPath
		{
			get { return viewModel.DestinationPath; }
		}

		protected override string HelpKeyword
		{
			get { return DbHelpKeywords.DataSourceExportForm; }
		}

		/// <summary>
		/// The connection comes from dataConnection.ConnectionSupport, or is null when
		/// dataConnection is null. The destination is a scripts folder unless the caller passes
		/// another type.
		/// </summary>
		public void InitFromDb(IDataConnection dataConnection, string dbName, StorageTypes defaultDestination = StorageTypes.SCRIPTS_FOLDER)
		{
			var model = new DataSourceExportModel
			{
				SourceType = StorageTypes.DB,
				Connection = dataConnection?.ConnectionSupport,
				Database = dbName,
				DestinationType = defaultDestination
			};
            InitializeViewModel(model);
		}

		/// <summary>
		/// A snapshot source always starts with a scripts folder as its destination.
		/// </summary>
		public void InitFromSnapshot(string path)
		{
			var model = new DataSourceExportModel
			{
				SourceType = StorageTypes.SNAPSHOT,
                SourceSnapshotPath = path,
				DestinationType = StorageTypes.SCRIPTS_FOLDER
			};
            InitializeViewModel(model);
		}

		/// <summary>
		/// A scripts folder source always starts with a snapshot as its destination.
		/// </summary>
		public void InitFromScriptsFolder(string path)
		{
			var model = new DataSourceExportModel
			{
				SourceType = StorageTypes.SCRIPTS_FOLDER,
                SourceFolderPath = path,
				DestinationType = StorageTypes.SNAPSHOT
			};
            InitializeViewModel(model);
		}

		/// <summary>
		/// Shows the progress page and disables OK and the command-line button so no second run or
		/// settings edit starts meanwhile. It resets the taskbar indicator to 0 of 100 in the
		/// normal state.
		/// </summary>
		public void BeginProgress()
		{
			frmMain.SelectedPage = npProgressBar;
            btOk.Enabled = false;
            btSaveCmdLine.Enabled = false;
			if (TaskbarManager.IsPlatformSupported)
			{
				TaskbarManager.Instance.SetProgressValue(0, 100, Handle);
				TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal, Handle);
			}
		}

		public void EndProgress()
		{
			// The run can finish after the dialog was closed and disposed. Touching the controls
			// or Handle then would throw ObjectDisposedException.
			if (IsDisposed)
				return;
			frmMain.SelectedPage = npCreateScriptsFolder;
            btSaveCmdLine.Enabled = true;
            btOk.Enabled = true;
			if (TaskbarManager.IsPlatformSupported)
			{
				// Hides the taskbar indicator first, then zeroes its value so the next
				// BeginProgress starts from an empty bar.
				TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress, Handle);
				TaskbarManager.Instance.SetProgressValue(0, 100, Handle);
			}
		}

		/// <summary>
		/// Only arms the timer. The overlay appears in tmValidate_Tick if validation is still
		/// running after 300 ms.
		/// </summary>
		public void BeginValidateSource()
		{
			tmValidate.Enabled = true;
		}

		public void EndValidateSource()
		{
			// Stopping the timer here keeps a validation that ended before the first tick from
			// ever showing the overlay. OK is re-enabled because the tick disables it.
			WaitOverlayControl.Close(ref waitHandle);
			tmValidate.Enabled = false;
            btOk.Enabled = true;
		}

		/// <summary>
		/// Because this method is async void, the InitFrom caller regains control at the first
		/// await while validation is still running. Every binding uses OnPropertyChanged, so edits
		/// reach the view model as soon as the control's value changes rather than when focus
		/// leaves it.
		/// </summary>
		private async void InitializeViewModel(DataSourceExportModel model)
		{
            // The view model is resolved with the model and this form as arguments.
            viewModel = iocContainer.Resolve<DataSourceExportViewModel>(model, this);
			SuspendLayout();
			DataBindings.Add("Text", viewModel, "Caption");
            edPath.DataBindings.Add("Text", viewModel, "DestinationPath", false, DataSourceUpdateMode.OnPropertyChanged);
            // While the path is empty, the editor shows the view model's NullPathPrompt as a grey
            // hint.
            edPath.Properties.NullValuePromptShowForEmptyValue = true;
            edPath.Properties.NullValuePrompt = viewModel.NullPathPrompt;
            chkCompress.DataBindings.Add("Visible", viewModel, "CanCompressSnapshot", false, DataSourceUpdateMode.OnPropertyChanged);
            chkCompress.DataBindings.Add("Checked", viewModel, "CompressSnapshot", false, DataSourceUpdateMode.OnPropertyChanged);
            chkDecrypt.DataBindings.Add("Visible", viewModel, "CanDecryptObjects", false, DataSourceUpdateMode.OnPropertyChanged);
            chkDecrypt.DataBindings.Add("Checked", viewModel, "DecryptObjects", false, DataSourceUpdateMode.OnPropertyChanged);
            chkIncludeData.DataBindings.Add("Visible", viewModel, "CanIncludeData", false, DataSourceUpdateMode.OnPropertyChanged);
            chkIncludeData.DataBindings.Add("Checked", viewModel, "IncludeData", false, DataSourceUpdateMode.OnPropertyChanged);
            lbDestinationPath.DataBindings.Add("Text", viewModel, "PathLabelText", false, DataSourceUpdateMode.OnPropertyChanged);
            btScriptsFolderStructure.DataBindings.Add("Visible", viewModel, "CanChangeScriptsFolderStructure", false,
				DataSourceUpdateMode.OnPropertyChanged);
            cbSourceType.DataBindings.Add("SelectedIndex", viewModel, "SourceTypeIndex", false, DataSourceUpdateMode.OnPropertyChanged);
            cbDestinationType.DataBindings.Add("SelectedIndex", viewModel, "DestinationTypeIndex", false, DataSourceUpdateMode.OnPropertyChanged);
            // Example: with SafeDatabaseName "Sales" the default is <Documents>\<config
            // folder>\Sales. With an empty name it is <Documents>\<config folder>\scriptFolder.
            // The snapshot default is the config folder itself.
            viewModel.DefaultScriptFolderPath = Path.Combine(GetDefaultFolder(), string.IsNullOrEmpty(viewModel.SafeDatabaseName) ? "scriptFolder" : viewModel.SafeDatabaseName);
            viewModel.DefaultSnapshotPath = GetDefaultFolder();
            // Subscribed only after the bindings and defaults are in place, so the handler sees a
            // fully set up view model.
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            // Computes the initial destination path from the defaults just set.
            // LoadRegistryAdditionalInfo calls it again with true after replacing those defaults.
            viewModel.UpdateDestinationPath(false);
            viewModel.OnUpdateOptionsVisibility();
			// Pairs with SuspendLayout above. Passing false defers the layout pass to the next
			// natural one.
			ResumeLayout(false);
            await viewModel.ValidateViewModelAsync();
        }

		private string GetDefaultFolder()
		{
			// Result is the user's Documents folder combined with the shell's configuration folder
			// name.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ServiceManager.Shell.InitParameters.ConfigFolderName);
		}

        /// <summary>
        /// Unlike ShowNoActivate, this also calls Activate to bring the dialog to the front.
        /// </summary>
        void Devart.Shell.IWindow.Show()
		{
			Visible = true;
			Activate();
		}

		public IHelpContext HelpContext
		{
			get { return helpContext; }
			set { helpContext = value; }
		}

		public string Error
		{
			get { return lbError.Text; }
			// Clears the tooltip first, so an empty message leaves neither text nor tooltip.
			// ImageIndex -1 removes the icon when there is no error.
			internal set
			{
				lbError.Text = value;
				lbError.ToolTip = string.Empty;
				if (!string.IsNullOrEmpty(lbError.Text))
					lbError.ToolTip = lbError.Text;
				lbError.Appearance.ImageIndex = string.IsNullOrEmpty(lbError.Text) ? -1 : ServiceManager.Images.GetImageIndex(20);
			}
		}

		public void ShowNoActivate()
		{
            Visible = true;
		}

		private void pbProgress_PositionChanged(object sender, EventArgs e)
		{
			// Assumes a 0–100 position scale, matching the maximum given in BeginProgress. For
			// example, position 45 shows 45% on the taskbar button.
			if (TaskbarManager.IsPlatformSupported)
				TaskbarManager.Instance.SetProgressValue(pbProgress.Position, 100, Handle);
		}

        /// <summary>
        /// Runs only if validation is still going when the 300 ms interval ends. It covers the
        /// settings page with the overlay, disables the timer so it fires once, and blocks OK until
        /// EndValidateSource.
        /// </summary>
        private void tmValidate_Tick(object sender, EventArgs e)
        {
            waitHandle = WaitOverlayControl.Show(npCreateScriptsFolder, 300);
            tmValidate.Enabled = false;
            btOk.Enabled = false;
        }

        /// <summary>
        /// Builds command-line parameters for the current destination. A snapshot carries the file
        /// path plus compress and decrypt flags. Any other destination is treated as a scripts
        /// folder with path, decrypt and include-data flags. The matching editor builder then feeds
        /// a modal settings editor.
        /// </summary>
        private void btSaveCmdLine_Click(object sender, EventArgs e)
		{
			CmdSettingsEditorForm form = null;
			if (viewModel.DestinationType == StorageTypes.SNAPSHOT)
			{
				var cmdLineParams = new SnapshotCommandLineParameters
				{
					ProviderId = iocContainer.Resolve<IDatabaseProvider>().Guid,
					Parent = form,
					Connection = viewModel.Connection,
					DatabaseName = viewModel.Database,
					File = viewModel.DestinationPath,
                    NeedCompress = viewModel.CompressSnapshot,
                    NeedDecrypt = viewModel.DecryptObjects
                };

				var editorBuilder = iocContainer.Resolve<SytaTor.Compare.CommandLineSettingsEditor.SnapshotCmdEditorBuilder>(iocContainer, cmdLineParams);
				form = new CmdSettingsEditorForm(iocContainer,
					1307,
					UISR.CreateSnapshot);
                form.Initialize(editorBuilder);
            }
            else
            {
	            var cmdLineParams = new ScriptsFolderCommandLineParameters
				{
					ProviderId = iocContainer.Resolve<IDatabaseProvider>().Guid,
					Parent = form,
					Connection = viewModel.Connection,
					DatabaseName = viewModel.Database,
					Path = viewModel.DestinationPath,
                    NeedDecrypt = viewModel.DecryptObjects,
                    IncludeData = viewModel.IncludeData
                };
                var editorBuilder = iocContainer.Resolve<SytaTor.Compare.CommandLineSettingsEditor.ScriptsFolderCmdEditorBuilder>(iocContainer, cmdLineParams);
	            form = new CmdSettingsEditorForm(iocContainer, 1311,
		            UISR.CreateScriptsFolder);
				form.Initialize(editorBuilder);
            }
            form.SetHelpKeyword(DbHelpKeywords.CreateScriptsFolderOrSnapshot);
			form.ShowDialog();
		}

		private void frmMain_Resize(object sender, EventArgs e)
		{
			// Keeps the width and sets the client height to the navigation frame's preferred
			// height, so the form hugs its content.
			ClientSize = new Size(ClientSize.Width, frmMain.PreferredSize.Height);
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only SourceType needs code here. Every other view model property reaches the
			// controls through the data bindings.
			if (e.PropertyName == nameof(DataSourceExportViewModel.SourceType))
				UpdateSourceControl();
		}

		private void UpdateSourceControl()
		{
			// Clear detaches the current editor without disposing it, so the cached instance can
			// be shown again later.
			pnSourceContainer.Controls.Clear();
			if (!sourceControls.ContainsKey(viewModel.SourceType))
            {
	            var control = CreateSourceControl(viewModel.SourceType);
				// Registered in Components as well as in the cache, because a cached editor is not
				// always a child of the panel.
				Components.Add(control);
				sourceControls[viewModel.SourceType] = control;
			}
			SuspendLayout();
			pnSourceContainer.Controls.Add(sourceControls[viewModel.SourceType]);
			ResumeLayout(false);
		}

		/// <summary>
		/// Creates the source editor for a type. The database editor binds Connection and Database
		/// both ways. The path editors read the shared SourcePath but write to SourceSnapshotPath
		/// or SourceFolderPath, so each type keeps its own entered path.
		/// </summary>
		private Control CreateSourceControl(StorageTypes type)
		{
			var comparisonService = iocContainer.Resolve<IComparisonService>();
			var container = comparisonService.Container;
			Control control = null;
			switch (type)
			{
				case StorageTypes.DB:
					var dbControl = new DestinationDatabaseControl
					{
						DestinationPresenter = iocContainer.Resolve<IDatabaseDestinationPresenter>()
					};
					BindingHelper.Bind(dbControl, DestinationProperty.DataConnection, viewModel,
                        m => m.Connection, (m, v) => m.Connection = v);
                    BindingHelper.Bind(dbControl, DestinationProperty.Database, viewModel, m => m.Database,
	                    (m, v) => m.Database = v);
					control = dbControl;
					break;
				case StorageTypes.SNAPSHOT:
					var snCtrl = new SnapshotDestinationControl(iocContainer);
					snCtrl.SetProperty(DestinationProperty.DestinationExpandVisible, false);
					snCtrl.SetProperty(DestinationProperty.HelpButtonVisible, true);
					BindingHelper.Bind(snCtrl, DestinationProperty.SnapshotPath, viewModel,
                        m => m.SourcePath, (m, v) => m.SourceSnapshotPath = v);
					control = snCtrl;
					break;
				case StorageTypes.SCRIPTS_FOLDER:
					// Resolved from the comparison service's container rather than from the form's
					// container.
					var sfCtrl = container.Resolve<ScriptsFolderDestinationControl>();
					sfCtrl.SetProperty(DestinationProperty.DestinationExpandVisible, false);
					sfCtrl.SetProperty(DestinationProperty.HelpButtonVisible, true);
					BindingHelper.Bind(sfCtrl, DestinationProperty.ScriptsFolderPath, viewModel,
                        m => m.SourcePath, (m, v) => m.SourceFolderPath = v);
					control = sfCtrl;
					break;
			}
			// Docked to the top so the editor stacks at the top of the auto-sized source panel.
			control.Dock = DockStyle.Top;
			return control;
		}

		protected override void SaveRegistryAdditionalInfo(RegistryKey key)
		{
			base.SaveRegistryAdditionalInfo(key);
			// Saves only after OK with a non-empty path. A scripts folder destination goes under
			// "ScriptsFoldersFolder", and every other type goes under "Snapshots".
			if (!string.IsNullOrEmpty(DestinationPath) && DialogResult == DialogResult.OK)
			{
				if (DestinationType == StorageTypes.SCRIPTS_FOLDER)
					key.SetValue("ScriptsFoldersFolder", DestinationPath);
				else
					key.SetValue("Snapshots", DestinationPath);
			}
		}

		protected override void LoadRegistryAdditionalInfo(RegistryKey key)
		{
			base.LoadRegistryAdditionalInfo(key);
			// Requires viewModel to exist already. A missing, non-string or empty value keeps the
			// default set in InitializeViewModel.
			var scriptsFolderPath = key.GetValue("ScriptsFoldersFolder") as string;
			if (!string.IsNullOrEmpty(scriptsFolderPath))
			{
				viewModel.DefaultScriptFolderPath = scriptsFolderPath;
			}
			var snapshotPath = key.GetValue("Snapshots") as string;
			if (!string.IsNullOrEmpty(snapshotPath))
			{
				viewModel.DefaultSnapshotPath = snapshotPath;
			}

			// Recomputes the destination path so that registry defaults replace the ones derived
			// from the Documents folder.
			viewModel.UpdateDestinationPath(true);
		}

		public bool CloseAfterCreate
		{
			get { return closeAfterCreate; }
			set { closeAfterCreate = value; }
		}

		public bool Modified
		{
			// Always false, so no unsaved-changes state is reported for this dialog.
			get { return false; }
		}

		public IWin32Window Window => this;

		private void InitializeComponent()
		{
			useRegistrySaving = true;
			Name = "DataSourceExportForm";
			CloseAfterCreate = true;
			CreateLayout();
			CancelButton = btCancel;
			ClientSize = new Size(384, 512);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ShowInTaskbar = true;
			StartPosition = FormStartPosition.CenterScreen;
			Icon = Resources.Resources.SnapshotFormIcon;
			ShowIcon = true;
		}

		/// <summary>
		/// Builds the entire control tree in code and hooks the progress, command-line and timer
		/// handlers. Fields used elsewhere in the class are assigned here.
		/// </summary>
		private void CreateLayout()
		{
			// The image list is needed below for the error label and the command-line button.
			Guard.ArgumentNotNull(ServiceManager.Images, "Images");

			// Source section
			var lnSource = new DSeparator(CompareRes.DataSourceExportForm_lnSource_Text, HorzAlignment.Default) { Name = "lnSource" };
			var lbSourceType = new DLabelControl
			{
				Name = "lbSourceType",
				Text = CompareRes.DataSourceExportForm_lbSourceType_Text
			};
			cbSourceType = new DImageComboBoxEdit { Name = "cbSourceType" };
			chkDecrypt = new DCheckEdit { Name = "chkDecrypt" };
			chkDecrypt.Properties.AutoWidth = true;
			chkDecrypt.Properties.Caption = CompareRes.DataSourceExportForm_chkDecrypt_Properties_Caption;
			pnSourceContainer = new PanelControl
			{
				Name = "pnSourceContainer",
				Dock = DockStyle.Fill,
				Margin = Paddings.DefaultMargin,
				AutoSize = true,
				BorderStyle = BorderStyles.NoBorder
			};

			var tlpSource = new DTableLayoutPanel { Name = "tlpSource" };
			tlpSource.InitColumnStyles(1);
			// Four rows hold the type label, the type combo, the swappable source panel and the
			// decrypt option.
			tlpSource.InitRowStyles(4);
			tlpSource.SuspendLayout();
			tlpSource.Controls.Add(lbSourceType, 0, 0);
			tlpSource.Controls.Add(Paddings.Stick(cbSourceType, AnchorStyles.Top), 0, 1);
			tlpSource.Controls.Add(pnSourceContainer, 0, 2);
			tlpSource.Controls.Add(chkDecrypt, 0, 3);
			tlpSource.ResumeLayout(false);

			// Destination section
			var lnDestination = new DSeparator(CompareRes.DataSourceExportForm_lnDestination_Text, HorzAlignment.Default) { Name = "lnDestination" };
			var lbDestinationType = new DLabelControl
			{
				Name = "lbDestinationType",
				Text = CompareRes.DataSourceExportForm_lbDestinationType_Text
			};
			cbDestinationType = new DImageComboBoxEdit { Name = "cbDestinationType" };
			lbDestinationPath = new DLabelControl
			{
				Name = "lbDestinationPath",
				Text = CompareRes.DataSourceExportForm_lbDestinationPath_Text
			};
			edPath = new DButtonEdit { Name = "edPath" };
			chkCompress = new DCheckEdit { Name = "chkCompress" };
			chkCompress.Properties.Caption = CompareRes.DataSourceExportForm_chkCompress_Properties_Caption;
			chkIncludeData = new DCheckEdit { Name = "chkIncludeData" };
			chkIncludeData.Properties.Caption = CompareRes.DataSourceExportForm_chkIncludeData_Properties_Caption;
			// Initial visibility only. InitializeViewModel later binds Visible to CanIncludeData.
			chkIncludeData.Visible = ServiceManager.Features.IsAvailable("DataComparer");
			btScriptsFolderStructure = new DSimpleButton
			{
				Anchor = AnchorStyles.Top | AnchorStyles.Left,
				Name = "btScriptsFolderStructure",
				Text = CompareRes.DataSourceExportForm_btScriptsFolderStructure_Text,
				Size = new Size(150, 23)
			};
			lbError = new DLabelControl(true)
			{
				Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
				Name = "lbError"
			};
			lbError.Appearance.Options.UseBackColor = true;
			lbError.Appearance.ImageList = ServiceManager.Images.ImageList;

			var tlpDestination = new DTableLayoutPanel { Name = "tlpDestination" };
			tlpDestination.InitColumnStyles(1);
			// Eight rows, with row 7 taking all remaining height at 100%, so the bottom-anchored
			// error label sits at the bottom of the destination section.
			tlpDestination.InitRowStyles(8, (7, new RowStyle(SizeType.Percent, 100f)));
			tlpDestination.SuspendLayout();
			tlpDestination.Controls.Add(lbDestinationType, 0, 0);
			tlpDestination.Controls.Add(Paddings.Stick(cbDestinationType, AnchorStyles.Top), 0, 1);
			tlpDestination.Controls.Add(lbDestinationPath, 0, 2);
			tlpDestination.Controls.Add(Paddings.Stick(edPath, AnchorStyles.Top), 0, 3);
			tlpDestination.Controls.Add(chkCompress, 0, 4);
			tlpDestination.Controls.Add(chkIncludeData, 0, 4);
			tlpDestination.Controls.Add(btScriptsFolderStructure, 0, 5);
			tlpDestination.Controls.Add(Paddings.Stick(lbError, AnchorStyles.Bottom), 0, 7);
			tlpDestination.ResumeLayout(false);

			// Settings page
			var tlpCreate = new DTableLayoutPanel { Name = "tlpCreate", Padding = new Padding(8) };
			tlpCreate.InitColumnStyles(1);
			tlpCreate.InitRowStyles(4);
			tlpCreate.SuspendLayout();
			tlpCreate.Controls.Add(lnSource, 0, 0);
			// Wraps the source table in a stick and two single indents, on the left and at the
			// bottom, before placing it under its separator.
			tlpCreate.Controls.Add(
				Paddings.Indent(
					Paddings.Indent(Paddings.Stick(tlpSource, AnchorStyles.Top | AnchorStyles.Right), AnchorStyles.Left, 1),
					AnchorStyles.Bottom, 1),
				0, 1);
			tlpCreate.Controls.Add(lnDestination, 0, 2);
			tlpCreate.Controls.Add(
				Paddings.Indent(
					Paddings.Stick(tlpDestination, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right),
					AnchorStyles.Left, 1),
				0, 3);
			tlpCreate.ResumeLayout(false);

			npCreateScriptsFolder = new NavigationPage
			{
				Name = "npCreateScriptsFolder",
				Margin = Padding.Empty,
				Padding = Padding.Empty
			};
			npCreateScriptsFolder.Controls.Add(tlpCreate);
			npCreateScriptsFolder.Enabled = true;

			// Progress page
			lbOperationType = new DLabelControl { Name = "lbOperationType" };
			pbProgress = new DProgressBarControl { Name = "pbProgress", Dock = DockStyle.Fill };
			pbProgress.PositionChanged += pbProgress_PositionChanged;

			var tlpProgress = new DTableLayoutPanel { Name = "tlpProgress" };
			tlpProgress.InitColumnStyles(1, (0, new ColumnStyle(SizeType.Percent, 100f)));
			// Rows 0 and 3 share the spare height 40/60 around the label and bar rows. With 200 px
			// spare, 80 px goes above and 120 px below, placing the pair slightly above centre.
			tlpProgress.InitRowStyles(4,
				(0, new RowStyle(SizeType.Percent, 40f)),
				(3, new RowStyle(SizeType.Percent, 60f)));
			tlpProgress.SuspendLayout();
			tlpProgress.Controls.Add(lbOperationType, 0, 1);
			tlpProgress.Controls.Add(pbProgress, 0, 2);
			tlpProgress.ResumeLayout(false);

			npProgressBar = new NavigationPage
			{
				Enabled = true,
				Name = "npProgressBar",
				Margin = Padding.Empty,
				Padding = new Padding(8)
			};
			npProgressBar.Controls.Add(tlpProgress);

			frmMain = new NavigationFrame
			{
				Dock = DockStyle.Fill,
				Margin = Padding.Empty,
				Name = "nfMain",
				Padding = Padding.Empty,
				AllowTransitionAnimation = DefaultBoolean.False
			};
			frmMain.SuspendLayout();
			// The settings page is added first and is selected right after. BeginProgress and
			// EndProgress switch between these two pages.
			frmMain.Pages.AddRange(new NavigationPageBase[] { npCreateScriptsFolder, npProgressBar });
			frmMain.ResumeLayout(false);
			frmMain.SelectedPage = npCreateScriptsFolder;

			// Buttons
			btSaveCmdLine = new DSimpleButton
			{
				Anchor = AnchorStyles.Left,
				Name = "btSaveCmdLine",
				Text = CompareRes.DataSourceExportForm_btSaveCmdLine_Text,
				Size = new Size(150, 23)
			};
			btSaveCmdLine.Click += btSaveCmdLine_Click;
			btSaveCmdLine.ImageList = ServiceManager.Images.ImageList;
			btSaveCmdLine.ImageIndex = ServiceManager.Images.GetImageIndex(1);
			// Shown when either command-line feature is available.
			btSaveCmdLine.Visible = ServiceManager.Features.IsAvailable("SchemaComparerCmd")
				|| ServiceManager.Features.IsAvailable("DataComparerCommandLine");

			btOk = new DSimpleButton { Name = "btOk", Text = CompareRes.DataSourceExportForm_btOk_Text };
			btCancel = new DSimpleButton { Name = "btCancel", Text = CompareRes.DataSourceExportForm_btCancel_Text };
			// Closes a modal dialog with Cancel, and Escape does the same through CancelButton.
			btCancel.DialogResult = DialogResult.Cancel;

			var tlpButtons = new DTableLayoutPanel { Name = "tlpButtons", Padding = new Padding(8) };
			// Column 0 absorbs all spare width, which pushes OK and Cancel to the right edge while
			// the command-line button stays left-anchored.
			tlpButtons.InitColumnStyles(3, (0, new ColumnStyle(SizeType.Percent, 100f)));
			tlpButtons.InitRowStyles(1);
			tlpButtons.SuspendLayout();
			tlpButtons.Controls.Add(btSaveCmdLine, 0, 1);
			tlpButtons.Controls.Add(btOk, 1, 1);
			tlpButtons.Controls.Add(btCancel, 2, 1);
			tlpButtons.ResumeLayout(false);

			var lnButtons = new DSeparator(LabelLineOrientation.Horizontal) { Name = "lnButtons", Margin = Padding.Empty };

			var tlpMain = new DTableLayoutPanel { Name = "tlpMain" };
			tlpMain.InitColumnStyles(1, (0, new ColumnStyle(SizeType.Percent, 100f)));
			// Row 0 gives the navigation frame all remaining height, and the separator and button
			// rows keep their natural size.
			tlpMain.InitRowStyles(3, (0, new RowStyle(SizeType.Percent, 100f)));
			tlpMain.SuspendLayout();
			tlpMain.Controls.Add(frmMain, 0, 0);
			tlpMain.Controls.Add(lnButtons, 0, 1);
			tlpMain.Controls.Add(tlpButtons, 0, 2);
			tlpMain.ResumeLayout(false);

			Controls.Add(tlpMain);

			// Owned by Components. The same 300 ms interval sets the delay before the overlay
			// appears.
			tmValidate = new System.Windows.Forms.Timer(Components) { Interval = 300 };
			tmValidate.Tick += tmValidate_Tick;
		}

        #region IDialog Members

        /// <summary>
        /// The setter ignores its value because the caption comes from the view model through the
        /// Text binding.
        /// </summary>
        string Devart.Shell.IWindow.Caption { get { return viewModel.Caption; } set { } }
        /// <summary>
        /// Reports whether the form actually closed. It returns false when a Closing handler
        /// cancelled and the form is still visible.
        /// </summary>
        bool Devart.Shell.IWindow.Close()
        {
            Close();
            return !Visible;
        }

        DialogResult Devart.Shell.IDialog.ShowDialog()
        {
            return ShowDialog();
        }

        DialogResult Devart.Shell.IDialog.ShowDialog(IWin32Window owner)
        {
            // Calls the base implementation directly with the given owner window.
            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Forwards subscriptions to the Form's own Closed and Closing events.
        /// </summary>
        event EventHandler Devart.Shell.IWindow.Closed { add { Closed += value; } remove { Closed -= value; } }
        event CancelEventHandler Devart.Shell.IWindow.Closing { add { Closing += value; } remove { Closing -= value; } }
        bool Devart.Shell.IWindow.Visible
        {
            get { return Visible; }
        }

        #endregion IDialog Members
    }
}
