using System;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.Common.Utils;

using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.Wizards.Export;
using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	/// <summary>
	/// The UtilityExportWizard class exports Oracle data with the export utility.
	/// </summary>
	internal class UtilityExportWizard: SytaTorWizard
	{
		#region private fields

		private System.Windows.Forms.ImageList _imageList;
		private ArrayList _tablespaces;
		private TextReader _reader;
		private Process _expProcess;
		private DbObject _schema;
		private SchemaType _prevSchemaType;


        private Devart.SytaTor.Wizards.Export.Parameters _ExportParameters;
		private string _userId;
		private string _password;
		private string _server;
		private string _connectMode;
		private string _exportUtility;
		private string _tables = string.Empty;
		private string _users = string.Empty;
		private string _tablespaces_string = string.Empty;
		private System.Text.StringBuilder _summary = new System.Text.StringBuilder();
		private string _dumpFilePath = string.Empty;
		private string _configFilePath = string.Empty;
        private Devart.SytaTor.Wizards.Export.OverwriteFiles _overwriteFilesMode = Devart.SytaTor.Wizards.Export.OverwriteFiles.All;
		private string _customExportDumpFolder = string.Empty;
		private string _query = string.Empty;

		
		private string _output = "false"; // string, not bool, because of lock
		private string _message = string.Empty;
		private int _versionNumber;
		private Thread _generateExportParamsThread;
		private Thread _showOutputThread;
		private bool _export_ok = false;
		private Modes _exportMode = Modes.Table;
		private Icon _icon;
		private bool _isDeleteLog;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="UtilityExportWizard"/> class.
		/// </summary>
		public UtilityExportWizard()
		{
			base.Name = "UtilityExportWizard";
			actionText = OracleSR.ButtonExport;
			base.IsModal = false;
		}

		/// <summary>
		/// Disposes the object.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			
			if (disposing)
			{
				string basekey = ServiceManager.Shell.GetRegistryRoot() + @"Folders\";
				RegistryKey regKey = Registry.CurrentUser.CreateSubKey(basekey);
				if (regKey != null)
				{
                    regKey.SetValue(Name + "DbExportFolder", DumpDirectory);
					regKey.Close();
				}
				if (_prevSchemaType != ConnectionSupport.SchemaType)
				{
					throw new InvalidOperationException("когда такое может быть?");
				}
			}
		}

		// <summary>
		// Gets the version number of the Oracle client.
		// </summary>
		public int ClientVersionNumber
		{
			get { return _versionNumber; }
		}

		/// <summary>
		/// Gets or sets the file overwrite mode value.
		/// </summary>
		public Devart.SytaTor.Wizards.Export.OverwriteFiles	OverwriteFilesMode
		{
			get { return _overwriteFilesMode; }
			set { _overwriteFilesMode = value; }
		}

		/// <summary>
		/// Gets or sets the export mode value.
		/// </summary>
		public Modes Mode
		{
			get { return _exportMode; }
			set 
			{
				if (_exportMode != value)
				{
					ChangeSequence();
				 	_exportMode = value;
		 		}
			}
		}

		/// <summary>
		/// Gets an ImageList object that contains list of images.
		/// </summary>
		public System.Windows.Forms.ImageList ImageList
		{ 
			get
			{
				if (this._imageList == null)
				{
					this._imageList = new System.Windows.Forms.ImageList();
					this._imageList.Images.Add(Devart.Shell.ServiceManager.Images.GetImage(1400));
					this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
					this._imageList.ImageSize = new System.Drawing.Size(16, 16);
					this._imageList.TransparentColor = System.Drawing.Color.Transparent;
				}
				return this._imageList;
			}
		}

		private bool _IsOutput
		{
			get 
			{ 
				lock (_output)
				{
					return _output == "True";
				}
			}
			set
			{
				lock (_output)
				{
					_output = value.ToString();
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of tables to export.
		/// </summary>
		public string Tables
		{
			get { return this._tables; }
			set { this._tables = value; }
		}

		/// <summary>
		/// Gets or sets the value of users control.
		/// </summary>
		public string Users
		{
			get { return this._users; }
			set { this._users = value; }
		}

		/// <summary>
		/// Gets or sets the value of tablespaces control.
		/// </summary>
		public string TablespacesText
		{
			get { return this._tablespaces_string; }
			set { this._tablespaces_string = value; }
		}

		/// <summary>
		/// Gets the list of tablespace objects to export.
		/// </summary>
		public ArrayList ObjectList
		{
			get 
			{
				if (this._tablespaces == null)
				{
					this._tablespaces = new ArrayList();
				}
				return this._tablespaces; 
			}
		}

		/// <summary>
		/// Gets or sets the value of whereOptionsTextBox control.
		/// </summary>
		public string WhereOptions
		{
			get { return this._query; }
			set { this._query = value; }
		}

		/// <summary>
		/// Sets the export parameters.
		/// </summary>
		public Devart.SytaTor.Wizards.Export.Parameters ExportParameters
		{
			set { _ExportParameters = value; }
		}

		/// <summary>
		/// Gets the username against which the export should be performed.
		/// </summary>
		public string UserId
		{
			get 
			{	
				return this._userId;
			}
		}

		/// <summary>
		/// Gets the server against which the export should be performed.
		/// </summary>
		public string Server
		{
			get 
			{
				return this._server;
			}
		}

		/// <summary>
		/// Gets a value indicating what user privilege mode should be used for export.
		/// </summary>
		public string ConnectMode
		{
			get 
			{
				return this._connectMode;
			}
		}

		/// <summary>
		/// Gets the output of export.
		/// </summary>
		public string Output
		{
			get 
			{
				return _summary.ToString();
			}
		}

		/// <summary>
		/// Gets a value indicating whether an export utility was successfully launched.
		/// </summary>
		public bool Export_ok
		{
			get 
			{
				return _export_ok;
			}
		}

		/// <summary>
		/// Gets the final wizard page caption
		/// </summary>
		public string LabelText
		{
			get 
			{
				if (Aborted)		return OracleSR.UserAbort;
				if (_message!="" || (_expProcess != null && _expProcess.ExitCode!=0))
				{
					if (IsProcessFailed())		return string.Format(OracleSR.ExpFailCompleteLabel, _message);			
					return OracleSR.ExpWarningCompleteLabel;
				}
				return OracleSR.ExpSuccessCompleteLabel;
			}
		}

		/// <summary>
		/// Gets or sets the path of the export dump directory.
		/// </summary>
		public string DumpDirectory
		{
			get
			{
				if (string.IsNullOrEmpty(_customExportDumpFolder))
				{
					_customExportDumpFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					_customExportDumpFolder = RegUtils.GetDirectoryFromRegistry(_customExportDumpFolder, Name + "DbExportFolder", false);
				}
				return _customExportDumpFolder;
			}
			set
			{
				_customExportDumpFolder = value;
			}
		}

        /// <summary>
        /// Sets the connection used for export.
        /// </summary>
        public override IDataConnectionSupport ConnectionSupport
        {
            set
            {
                Devart.Data.Oracle.OracleConnectionStringBuilder oracleConnectionStringBuilder = new Devart.Data.Oracle.OracleConnectionStringBuilder(value.ConnectionString);
                if (oracleConnectionStringBuilder.Direct)
                    throw new MessageException(OracleSR.ErrorDirectNotSupported);

                base.ConnectionSupport = value;
                ConnectionSupport.Open();

                _prevSchemaType = ConnectionSupport.SchemaType;
                _userId = oracleConnectionStringBuilder.UserId;
                _password = oracleConnectionStringBuilder.Password;
                _server = oracleConnectionStringBuilder.Server;
                _connectMode = oracleConnectionStringBuilder.ConnectMode.ToString();
                _exportUtility = GetUtilityFile(oracleConnectionStringBuilder.Home, true, ConnectionSupport.ServerInformation.ServerVersionNumber, ref _versionNumber);
                Caption = OracleSR.UtilityExportWizardCaption + " - [" + value.DataConnection.Name + "]";
                Users = Constants.Quote + value.Database + Constants.Quote;
            }
        }

		internal DbObject Schema
		{
			get { return _schema; }
		}

		internal bool IsDeleteLog
		{
			get { return _isDeleteLog; }
			set { _isDeleteLog = value; }
		}

		/// <summary>
		/// The Icon for this Wizard.
		/// </summary>
		protected override Icon Icon
		{
			get
			{
				if (_icon == null)
					_icon = MiscUtils.GetIcon(Assembly.GetExecutingAssembly(), "backup-data.ico");
				return _icon;
			}
		}

		/// <summary>
		/// Gets the path of log file.
		/// </summary>
		private string LogFilePath
		{
			get { return Path.Combine(Path.GetTempPath(), "exp.log"); }
		}

		/// <summary>
		/// Gets values which store paths to exported files.
		/// </summary>
		/// <param name="dumpPath">Path to the exported dump.</param>
		/// <param name="configPath">Path to the export parameter file.</param>
		public void GetPaths(out string dumpPath, out string configPath)
		{
			dumpPath = _dumpFilePath;
			configPath = _configFilePath;
		}

		/// <summary>
		/// Sets values which store paths to exported files.
		/// </summary>
		/// <param name="dumpPath">Path to the exported dump.</param>
		/// <param name="configPath">Path to the export parameter file.</param>
		public void SetPaths(string dumpPath, string configPath)
		{
			_dumpFilePath = dumpPath;
			_configFilePath = configPath;
		}

		/// <summary>
		/// Gets path to the specified utility (exp.exe or imp.exe).
		/// </summary>
		/// <param name="home">Home Parameter.</param>
		/// <param name="isExport">True - to get utility for export, false - for import.</param>
		/// <param name="serverVersion">Server version number.</param>
		/// <param name="clientVersion">Client version number.</param>
		internal static string GetUtilityFile(string home, bool isExport, int serverVersion, ref int clientVersion)
		{
			string home_path;
			try
			{
				if (string.IsNullOrEmpty(home))
				{
					home_path = Devart.Data.Oracle.OracleConnection.Homes.DefaultHome.Path;
				}
				else
				{
					home_path = Devart.Data.Oracle.OracleConnection.Homes[home].Path;
				}
			}
			catch (InvalidOperationException e)
			{	
				throw new MessageException(e.Message, e);
			}
			
			string bin_folder = Path.Combine(home_path, "bin");

			string util_name;
			if (isExport)
			{
				util_name = "exp.exe";
			}
			else
			{
				util_name = "imp.exe";
			}
			string utilfile_path = Path.Combine(bin_folder, util_name);

			if (!File.Exists(utilfile_path))
			{
				if (Devart.Shell.ServiceManager.Messages.ShowMessage(null, 
					string.Format(OracleSR.UtilityFileNotFoundChooseManuallyQuestion, util_name), 
					Devart.Shell.ServiceManager.Messages.DefaultCaption, new string[] {GlossaryRes.YesButton, GlossaryRes.NoButton}, 
					0, 1, MessageIcon.Question)
					== 0)
				{
					System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
					ofd.CheckFileExists = true;
					ofd.CheckPathExists = true;
					ofd.RestoreDirectory = true;
					ofd.Multiselect = false;
					ofd.Filter = string.Format(OracleSR.UtilityFileFilter, util_name);
					if (Directory.Exists(bin_folder))
						ofd.InitialDirectory = bin_folder;
					else
						if (Directory.Exists(home_path))
							ofd.InitialDirectory = home_path;
					ofd.Title = OracleSR.UtilityFileSelectionCaption;
					if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						utilfile_path = ofd.FileName;
					else
						throw new OperationCanceledException();
				}
				else
					throw new OperationCanceledException();
			}
			try
			{
				clientVersion = GetVersionNumber(home_path, Path.GetDirectoryName(utilfile_path));
			}
			catch (FileNotFoundException e)
			{
				throw new MessageException(e.Message, e);
			}

			if (!ClientServerVersionCheck(serverVersion, clientVersion))
				throw new OperationCanceledException();
			return utilfile_path;
		}

		private static bool ClientServerVersionCheck(int serverVersion, int clientVersion)
		{
			serverVersion /= 1000;
			clientVersion /= 1000;
			return	(clientVersion <= serverVersion) || Devart.Shell.ServiceManager.Messages.AskQuestion(null, OracleSR.ClientServerIncompatible);
		}

		private static int GetVersionNumber(string homePath, string binPath)
		{
			FileVersionInfo fileVersion;
			string fileName = Path.Combine(binPath, "oci.dll");

			if (File.Exists(fileName))
			{
				fileVersion = FileVersionInfo.GetVersionInfo(fileName);
			}
			else
			{
				fileVersion = FileVersionInfo.GetVersionInfo(Path.Combine(homePath, "oci.dll"));
			}

            return ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<Devart.SytaTor.IServerInformation>().GetServerVersionNumber(fileVersion.FileVersion);
		}
		
		/// <summary>
		/// Sets the schema for the wizard to operate on.
		/// </summary>
		public override void SetProperty(string propName, Object val)
		{		
			if (propName == "Schema")
			{
				_schema = val as OracleSchema;
				return;
			}
			base.SetProperty(propName,val);
		}

		/// <summary>
		/// Carries out the action of the AfterWork event.
		/// </summary>
		/// <param name="success">true, if Dialog OK-button was pressed, false otherwise.</param>
		protected override void AfterWork(bool success)
		{
			base.AfterWork(success);
			if (IsDeleteLog)
			{
				FinishPage.OpenFileInNotepad(LogFilePath, OperationWithFileComplete);
			}
		}

		/// <summary>
		/// Registers the wizard pages.
		/// </summary>
		protected override void RegisterPages()
		{
			RegisterPage(typeof(ModePage), 
				"PageModeSelection", 
				OracleSR.ExpStartCaption, 
				OracleSR.ExpStartDesc,
				HelpKeywords.ExportExpStart);

			RegisterPage(typeof(ExportTablePage), 
				"PageExportTables", 
				OracleSR.ExpTableCaption, 
				OracleSR.ExpTableDesc,
				HelpKeywords.ExportExpTable);
		
			RegisterPage(typeof(ExportSpacesPage), 
				"PageExportTablespaces", 
				OracleSR.ExpSpacesCaption, 
				OracleSR.ExpSpacesDesc,
				HelpKeywords.ExportExpTablespaces);

			RegisterPage(typeof(UsersPage), 
				"PageUsers", 
				OracleSR.ExpUsersCaption, 
				OracleSR.ExpUsersDesc,
				HelpKeywords.ExportExpUsers);

			RegisterPage(typeof(ExportOptionsPage), 
				"PageExportOptions", 
				OracleSR.ExpOptionsCaption, 
				OracleSR.ExpOptionsDesc,
				HelpKeywords.ExportExpOptions);

			RegisterPage(typeof(UseFilePage), 
				"PageUseFile", 
				OracleSR.ExpUseFileCaption, 
				OracleSR.ExpUseFileDesc,
				HelpKeywords.ExportExpUseFile);

			RegisterPage(typeof(ProcessPage), 
				"PageProgress", 
				OracleSR.ExpProcessCaption, 
				OracleSR.ExpProcessDesc,
				HelpKeywords.ExportExpProcess);

			RegisterPage(typeof(FinishPage), 
				"PageFinish", 
				OracleSR.ExpFinishCaption, 
				OracleSR.ExpFinishDesc,
				HelpKeywords.ExportExpFinish);
		}

		/// <summary>
		/// Determines visibility of the pages in the sequence.
		/// </summary>
		/// <param name="isNext">true - if forward sequence movement, false - if backward movement</param>
		/// <param name="routeName">Name of the UI sequence route.</param>
		/// <param name="pageName">Name of the page for visibility evaluation.</param>
		protected override bool CanShowPage(bool isNext, string routeName, string pageName)
		{
			//modifying static sequence behavior here.
			//true means status that will be set by wizard for the selected static sequence.
			if (base.CanShowPage(isNext, routeName, pageName))
				return true;

			//no search in the wizard pages - forward sequence movement.
			if (isNext == false)
				return false;

			//wizard pages for adding visibility(in addition to static):
			if (pageName == "PageExportTables")
				return (Mode == Modes.Table);
			else if (pageName == "PageExportTablespaces")
				return (Mode == Modes.Tablespace);
			else if (pageName == "PageUsers")
				return ((Mode == Modes.User) && (this.ConnectMode != Devart.Data.Oracle.OracleConnectMode.Default.ToString()));
			else
				return true;
		}

		/// <summary>
		/// Determines visibility of the pages in the sequence.
		/// </summary>
		/// <param name="pageName">The name of the page for the UI sequence step determination.</param>
		protected override UISequenceSteps GetUISequenceStep(string pageName)
		{
			if (pageName == "PageUseFile")
				return UISequenceSteps.UtilityFile;
			else if (pageName == "PageProgress")
				return UISequenceSteps.ExecuteUtility;
			else
				return base.GetUISequenceStep(pageName);
		}

		/// <summary>
		/// Checks if all wizard pages are filled in correctly.
		/// </summary>
		/// <param name="pageName">The name of the page for description determination.</param>
		/// <returns>true - if all wizard pages are filled in correctly</returns>
		protected override bool IsPageValid(string pageName)
		{
			if (pageName == "PageUseFile")
				return ValidateSettings();

			if (!IsOneObjectSelected(pageName))
			{
				ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorNoObjectsSelected);
				return false;
			}
			return base.IsPageValid(pageName);
		}

		/// <summary>
		/// Runs the export and waits until it finishes.
		/// </summary>
		protected override void DoExecuteInternal()
		{
			ServiceManager.Output.Window.Show();
			if (Devart.Shell.ServiceManager.Shell.IdeType == IdeType.Vs)
				ServiceManager.Output.SetScroll("General", true);

			_generateExportParamsThread = new Thread(new ThreadStart(GenerateExportParams));
			_generateExportParamsThread.CurrentCulture = ServiceManager.CultureInfo;
			_generateExportParamsThread.Start();
			while (true)
			{
				if ((_generateExportParamsThread.ThreadState == System.Threading.ThreadState.Aborted ||
					_generateExportParamsThread.ThreadState == System.Threading.ThreadState.Stopped)
					&& (_showOutputThread == null ||
					_showOutputThread.ThreadState == System.Threading.ThreadState.Aborted ||
					_showOutputThread.ThreadState == System.Threading.ThreadState.Stopped ||
                    _showOutputThread.ThreadState == System.Threading.ThreadState.Unstarted))
				{
					break;
				}
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Causes the cancellation of the operation being performed by the wizard.
		/// </summary>
		public override void Abort()
		{
			if (_prevSchemaType != ConnectionSupport.SchemaType)
			{
				ConnectionSupport.SchemaType = _prevSchemaType;
			}			
			if (_expProcess != null)
			{
				if (_expProcess.HasExited)
				{
					base.Abort();
					_generateExportParamsThread.Abort();
					if (_showOutputThread != null)
					{
						_showOutputThread.Abort();
					}
				}
				else
				{
					if (ServiceManager.Messages.AskQuestion(null, string.Format(SR.AbortQuestion, OracleSR.Exporting)))
					{
						try
						{
							base.Abort();
							_expProcess.Kill();
						}
						catch (InvalidOperationException) { }
					}
				}
			}
			else
			{
				base.Abort();
				if (_generateExportParamsThread != null)
				{
					_generateExportParamsThread.Abort();
				}
				if (_showOutputThread != null)
				{
					_showOutputThread.Abort();
				}
			}
		}

		/// <summary>
		/// Determines whether at least one object has been selected on the specified page.
		/// </summary>
		/// <param name="pageName">Name of the wizard page for analysis.</param>
		/// <returns>true, if at least one object has been selected, false otherwise.</returns>
		private bool IsOneObjectSelected(string pageName)
		{
			if (pageName == "PageUsers")
				return !string.IsNullOrEmpty(this.Users);
			else if (pageName == "PageExportTablespaces")
				return !string.IsNullOrEmpty(this.TablespacesText);
			else if (pageName == "PageExportTables")
				return !string.IsNullOrEmpty(this.Tables);
			return true;
		}

		/// <summary>
		/// Checks if specified settings for export are fair.
		/// </summary>
		/// <returns>True if specified settings for export are fair otherwise - false.</returns>
		private bool ValidateSettings()
		{
			if (_dumpFilePath == _configFilePath)
			{
				ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorEqualFilesExport);
				return false;
			}

			string filesForOverwrite = string.Empty;
			bool overwriteFile = ((_overwriteFilesMode & Devart.SytaTor.Wizards.Export.OverwriteFiles.Dump) == Devart.SytaTor.Wizards.Export.OverwriteFiles.Dump);

			switch (FileUtils.ValidatePath(ref _dumpFilePath, DumpDirectory, ValidatePathOptions.CheckExists, null))
			{
				case ValidatePathResult.NotExists:
					ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorDumpNotExists);
					return false;
				case ValidatePathResult.Cancel:
					return false;
				case ValidatePathResult.AlreadyExists:
					if (overwriteFile)
					{
						filesForOverwrite += Environment.NewLine + _dumpFilePath;
					}
					break;
			}

			overwriteFile = ((_overwriteFilesMode & Devart.SytaTor.Wizards.Export.OverwriteFiles.Config) == Devart.SytaTor.Wizards.Export.OverwriteFiles.Config);
			switch (FileUtils.ValidatePath(ref _configFilePath, DumpDirectory, ValidatePathOptions.CheckExists, null))
			{
				case ValidatePathResult.NotExists:
					ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorConfNotExists);
					return false;
				case ValidatePathResult.Cancel:
					return false;
				case ValidatePathResult.AlreadyExists:
					if (overwriteFile)
					{
						filesForOverwrite += Environment.NewLine + _configFilePath;
					}
					break;
			}

			if (filesForOverwrite != string.Empty)
			{
                bool confirmed = ServiceManager.Messages.AskQuestion(Window, SR.ConfirmFilesReplace, filesForOverwrite);
				if (confirmed)
				{
					_overwriteFilesMode = OverwriteFiles.None;
				}
				return confirmed;
			}
			return true;
		}

		/// <summary>
		/// Determines whether exports process finished with errors.
		/// </summary>
		/// <returns>True is export process finished with errors, otherwise - false.</returns>
		private bool IsProcessFailed()
		{
			return (!_export_ok || _summary.ToString().IndexOf("EXP-00000:") > 0);
		}

		/// <summary>
		/// Reads the output of the export utility and writes it to the output window.
		/// </summary>
		private void ShowOutput()
		{
			_IsOutput = true;
			string str;
			while ((str = this._reader.ReadLine()) != null)
			{
				if (_summary.Length == 0)
				{
					if (string.IsNullOrEmpty(str))
						continue;
				} 
					
				_summary.Append(str + Environment.NewLine);
				ServiceManager.Output.OutputString("General", str, false);
			}
			_IsOutput = false;
			Finish();
		}

		private void Finish()
		{
			if (_IsOutput)
				return;
			if (Aborted)
			{
				ServiceManager.Output.OutputString("General", OracleSR.AbortExport, true);
				return;
			}
			if (_message != string.Empty)
				ServiceManager.Output.OutputString("General", _message, false);

			ServiceManager.Output.OutputString("General", OracleSR.ExportFinished, true);
		}

		/// <summary>
		/// Executes export process.
		/// </summary>
		private void GenerateExportParams()
		{
			ServiceManager.Output.OutputString("General", OracleSR.ExportStarted, true);
			_message = "";
			string errorMessage = OracleSR.ErrorWriteConfig;
			try
			{
				using (StreamWriter sw = new StreamWriter(_configFilePath, false, System.Text.Encoding.Default))
				{
					string mode = _userId + "/" + _password + "@" + _server;
					if (_connectMode != Devart.Data.Oracle.OracleConnectMode.Default.ToString())
						mode += " as " + ConnectMode;
					sw.WriteLine("USERID='" + mode + "'");
					//Create info display thread
					_showOutputThread = new Thread(new ThreadStart(ShowOutput));
					_showOutputThread.CurrentCulture = ServiceManager.CultureInfo;


					//Write from the wizard textual settings for utility configuration file (PARFILE)
					switch (Mode)
					{
						case Modes.Full:
							sw.WriteLine("FULL=Y");
							break;
						case Modes.Tablespace:
						{
							sw.WriteLine("TRANSPORT_TABLESPACE=Y");
							sw.WriteLine("TABLESPACES=(" + _tablespaces_string + ")");
							errorMessage = OracleSR.ErrorSettingTablespaces;
							foreach (OracleTablespace item in _tablespaces)
							{
								if (item.Status != "READ ONLY")
								{
									if (item.Status == "OFFLINE")
									{
										item.Status = "ONLINE";
										ConnectionSupport.ExecuteNonQuery(item.GetAlterText(null));
									}
                                    item.Status = "READ ONLY";
                                    ConnectionSupport.ExecuteNonQuery(item.GetAlterText(null));
								}
							}
                            errorMessage = OracleSR.ErrorWriteConfig;
							break;
						}
						case Modes.Table:
						{
							sw.WriteLine("TABLES=(" + _tables + ")");
							//Write query for utility configuration file if it is specified
							if (_query.Length > 0)
							{
								sw.WriteLine("QUERY=\"" + _query + "\"");
							}
							break;
						}
						case Modes.User:
						{
							sw.WriteLine("OWNER=(" + this._users + ")");
							break;
						}
					}

					//Write from the wizard textual settings for utility configuration file (PARFILE)
					sw.WriteLine("FILE=\"" + _dumpFilePath + "\"");
					sw.WriteLine("LOG=\"" + LogFilePath + "\"");

					if (_exportMode!=Modes.Tablespace)
					{
						char pr = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Compress)!=0 ? 'Y' : 'N';
						sw.WriteLine("COMPRESS=" + pr);
						pr = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Consistent)!=0 ? 'Y' : 'N';
						sw.WriteLine("CONSISTENT=" + pr);
						pr = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Direct)!=0 ? 'Y' : 'N';
						sw.WriteLine("DIRECT=" + pr);
						pr = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Indexes)!=0 ? 'Y' : 'N';
						sw.WriteLine("INDEXES=" + pr);
						pr = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Rows)!=0 ? 'Y' : 'N';
						sw.WriteLine("ROWS=" + pr);	
						sw.WriteLine("STATISTICS=NONE");
					}
					char pr1 = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Triggers)!=0 ? 'Y' : 'N';
					sw.WriteLine("TRIGGERS=" + pr1);
					pr1 = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Constraints)!=0 ? 'Y' : 'N';
					sw.WriteLine("CONSTRAINTS=" + pr1);
					pr1 = (_ExportParameters & Devart.SytaTor.Wizards.Export.Parameters.Grants)!=0 ? 'Y' : 'N';
					sw.WriteLine("GRANTS=" + pr1);
				}
				errorMessage = OracleSR.ErrorDeleteLog;
				if (File.Exists(LogFilePath))
					File.Delete(LogFilePath);

				//Run utility
                errorMessage = OracleSR.ErrorStartExportUtility;
				_expProcess = new Process();
				_expProcess.StartInfo.FileName = this._exportUtility;
				_expProcess.StartInfo.UseShellExecute = false;
				_expProcess.StartInfo.RedirectStandardError = true;
				_expProcess.StartInfo.CreateNoWindow = true;
				_expProcess.StartInfo.Arguments = "PARFILE='" + _configFilePath + "'";
				_expProcess.StartInfo.RedirectStandardInput = true;

				_expProcess.Start();
				_export_ok = true;
				_reader  = _expProcess.StandardError;
				_expProcess.StandardInput.Close();
				_showOutputThread.Name = "ShowOutput";
				_showOutputThread.Start();
				_expProcess.WaitForExit();
			}
			catch (Exception e)
			{
				_message = errorMessage + "\"" + e.Message + "\"";
			}
			finally
			{
				if (!string.IsNullOrEmpty(_message))
				{
					Finish();
				}
			}
		}

		private string OperationWithFileComplete()
		{
			return Output;
		}
	}
}
