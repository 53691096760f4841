/*
 * Runs an Oracle import wizard: its pages collect a mode, dump/config/index file paths, users,
 * tablespaces and options, which are kept in this object's fields. The ConnectionSupport setter
 * must run before execution, because it fills the user, password, server, connect mode and utility
 * path that the worker later writes out. DoExecuteInternal starts a worker thread that writes a
 * parameter file, deletes the old log and starts the utility with PARFILE pointing at that file. A
 * second thread copies the utility's standard error into finalOutput and the Output window while
 * the UI thread pumps messages until both threads end. HasFailed, CheckStatus and ExecutionMessage
 * then turn workProcessMsg, the exit code and the captured text into the final status.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Devart.Data.Oracle;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Wizards.Export
{
	public class ImportWizard : SytaTorWizard
	{
		#region fields
		private TableModes tableMode;
		private IncrementType inctype;
		private Parameters options;
		private Devart.SytaTor.SchemaType schemaType;
		private string datafiles;
		private string tableSpaces;
		private string owners;
		private bool usersSelect;
		private int clientVersionNumber;
		private ArrayList users;
		private ImageList dbImages;
		private string userId;
		private string password;
		private string serverName;
		private string connectMode;
		private string executablePath;
		/// <summary>
		/// The worker thread runs ExecuteImportUtility and the output thread runs ShowOutput;
		/// DoExecuteInternal polls both, and Abort may abort them.
		/// </summary>
		private Thread workingThread;
		private Thread outputThread;
		private TextReader inputReader;
		private Process externalProcess;
		private Devart.SytaTor.DbObjects.Oracle.OracleSchema schema;
		private bool logFile;
		private Icon icon;
		private bool showLog;
		private Modes mode = Modes.Table;
		private string schemaName = string.Empty;
		private string tableList = string.Empty;
		private string fromUser = string.Empty;
		private string toUser = string.Empty;
		private string dumpPath = string.Empty;
		private string confPath = string.Empty;
		private string indexPath = string.Empty;
		private OverwriteFiles overwriteFiles = OverwriteFiles.All;
		private string defaultImportFolder = string.Empty;
		/// <summary>
		/// Text read from the utility's standard error, appended only by ShowOutput; CheckStatus
		/// scans it and the log viewer reads it.
		/// </summary>
		private StringBuilder finalOutput = new StringBuilder();
		/// <summary>
		/// Holds a bool as text ("True"/"False"), read and written only through StopOutput; the
		/// initial lowercase "false" also reads as false.
		/// </summary>
		private string stopOutput = "false";
		/// <summary>
		/// Empty unless the worker caught an exception; any non-empty value makes HasFailed true
		/// and is shown in the Output window.
		/// </summary>
		private string workProcessMsg = "";
		#endregion

		#region internal properties
		internal DbObjects.Oracle.OracleSchema Schema
		{
			get
			{
				// Resolved only once and cached; SetProperty("Schema") can supply it in advance.
				// With a non-default connect mode the connected user name is asked for instead of
				// the connection's database.
				if (schema == null)
				{
					string userId = ConnectionSupport.Database;
					if (ConnectionMode != default(OracleConnectMode).ToString())
						userId = (string)ConnectionSupport.GetProperty("GetConnectedUserName", true);
					schema = ConnectionSupport.FindDatabase(userId, null) as Devart.SytaTor.DbObjects.Oracle.OracleSchema;
				}
				return schema;
			}
		}

		/// <summary>
		/// Backs showLog, not logFile: it only decides whether AfterWork opens the log, while
		/// AllowLog reports logFile.
		/// </summary>
		internal bool LogFile { set { showLog = value; } get { return showLog; } }
		#endregion

		#region public func
		public ImportWizard() : base()
		{
			Name = "UtilityImportWizard";
			actionText = OracleSR.ButtonImport;
			IsModal = false;
		}

		/// <summary>
		/// Stores DefaultFolder under the shell's registry root in "Folders\", with the value name
		/// Name + "DbImportFolder", which the DefaultFolder getter reads back next time.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				string keyPath = ServiceManager.Shell.GetRegistryRoot() + "Folders\\";
				RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath);
				if (key != null)
				{
					key.SetValue(Name + "DbImportFolder", DefaultFolder);
					key.Close();
				}
				if (schemaType != ConnectionSupport.SchemaType)
					throw new InvalidOperationException("когда такое может быть?");
			}
		}

        /// <summary>
        /// Asks the Oracle name converter for an always-quoted form of the name; when the result
        /// differs from the input, the input is wrapped in double quotes, otherwise it is returned
        /// unchanged.
        /// </summary>
        public static string FormUserName(string name)
		{
			var converter = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>();
			var convertedName = converter.Validate(name, ValidateOptions.EmbracingQuotes | ValidateOptions.WordsAsIdents, QuoteKind.Always, null);
			if (convertedName != name)
				name = string.Format("\"{0}\"", name);
			return name;
		}
		
		/// <summary>
		/// Pages read and write the three paths through this pair; EnsureEntered may also rewrite
		/// them through ValidatePath's ref arguments.
		/// </summary>
		public void GetPaths(out string dump, out string config, out string index)
		{
			dump = dumpPath;
			config = confPath;
			index = indexPath;
		}
		
		public void SetPaths(string dump, string config, string index)
		{
			dumpPath = dump;
			confPath = config;
			indexPath = index;
		}
        #endregion

        public override void SetProperty(string propertyName, object value)
        {
            if (propertyName == "Schema")
            {
                schema = value as Devart.SytaTor.DbObjects.Oracle.OracleSchema;
                return;
            }
            base.SetProperty(propertyName, value);
        }

		protected override void AfterWork(bool success)
		{
			base.AfterWork(success);
			// The callback gives the viewer the captured utility output as well as the log file
			// path.
			if (LogFile)
				FinishPage.OpenFileInNotepad(LogFilePath, new tnBqtJhQlH8TxCNFrp.TextProvider(GetFinalExecutionOutput));
		}

        #region register pages
        /// <summary>
        /// Each page id here is the key that CanShowPage, GetUISequenceStep and IsPageValid test,
        /// so renaming one means changing those string checks too.
        /// </summary>
        protected override void RegisterPages()
        {
            RegisterPage(typeof(UseFilePage), "PageUseFile", OracleSR.ImpUseFileCaption, OracleSR.ImpUseFileDesc, Devart.SytaTor.HelpKeywords.ExportImpUseFile);
			RegisterPage(typeof(ModePage), "PageModeSelection", OracleSR.ImpStartCaption, OracleSR.ImpStartDesc, Devart.SytaTor.HelpKeywords.ExportImpStart);
			RegisterPage(typeof(ImportTablePage), "PageImportTable", OracleSR.ImpTableCaption, OracleSR.ImpTableDesc, Devart.SytaTor.HelpKeywords.ExportImpTable);
			RegisterPage(typeof(ImportUsersPage), "PageImportUsers", OracleSR.ImpUserCaption, OracleSR.ImpUserDesc, Devart.SytaTor.HelpKeywords.ExportImpUser);
			RegisterPage(typeof(ImportFullPage), "PageImportFull", OracleSR.ImpFullCaption, OracleSR.ImpFullDesc, Devart.SytaTor.HelpKeywords.ExportImpFull);
			RegisterPage(typeof(ImportSpacePage), "PageImportTablespaces", OracleSR.ImpSpacesCaption, OracleSR.ImpSpacesDesc, Devart.SytaTor.HelpKeywords.ExportImpTablespaces);
			RegisterPage(typeof(ImportTableSelectPage), "PageImportTableSelect", OracleSR.ImpTableSelectCaption, OracleSR.ImpTableSelectDesc, Devart.SytaTor.HelpKeywords.ExportImpTableSelect);
			RegisterPage(typeof(UsersPage), "PageUsers", OracleSR.ImpUsersCaption, OracleSR.ImpUsersDesc, Devart.SytaTor.HelpKeywords.ExportImpUsers);
			RegisterPage(typeof(ImportOptionsPage), "PageImportOptions", OracleSR.ImpOptionsCaption, OracleSR.ImpOptionsDesc, Devart.SytaTor.HelpKeywords.ExportImpOptions);
			RegisterPage(typeof(ProcessPage), "PageProgress", OracleSR.ImpProcessCaption, OracleSR.ImpProcessDesc, Devart.SytaTor.HelpKeywords.ExportImpProcess);
			RegisterPage(typeof(FinishPage), "PageFinish", OracleSR.ImpFinishCaption, OracleSR.ImpFinishDesc, Devart.SytaTor.HelpKeywords.ExportImpFinish);
		}
		#endregion

		#region can show page; getUISEquIp; isPageValid
		/// <summary>
		/// Going back, a page the base refuses stays refused. Going forward, each mode page is
		/// shown only for its mode; for example, with Mode = User, PageImportTable is skipped and
		/// PageImportUsers is shown. From the tablespace page the next page is PageUsers when
		/// usersSelect is set, otherwise straight to PageProgress. PageUsers is never reached from
		/// any other page.
		/// </summary>
		protected override bool CanShowPage(bool forward, string currentPageId, string candidateId)
		{
			if (base.CanShowPage(forward, currentPageId, candidateId))
				return true;
			if (!forward)
				return false;
			if (candidateId == "PageImportTable")
				return Mode == Modes.Table;
			if (candidateId == "PageImportUsers")
				return Mode == Modes.User;
			if (candidateId == "PageImportFull")
				return Mode == Modes.Full;
			if (candidateId == "PageImportTablespaces")
				return Mode == Modes.Tablespace;
			if (candidateId == "PageImportTableSelect")
				return TableMode == TableModes.TableSelect;
			if (currentPageId == "PageImportTablespaces")
			{
				if (usersSelect)
					return candidateId == "PageUsers";
				return candidateId == "PageProgress";
			}
			if (candidateId == "PageUsers")
				return false;
			return true;
		}
		protected override UISequenceSteps GetUISequenceStep(string pageId)
		{
			// These pages are the last before execution: options, users, and the tablespace page
			// when no users page follows it.
			if (pageId == "PageImportOptions" || pageId == "PageUsers" || (pageId == "PageImportTablespaces" && !usersSelect))
				return UISequenceSteps.Connect;
			if (pageId == "PageProgress")
				return UISequenceSteps.Execute;
			return base.GetUISequenceStep(pageId);
		}
		
		protected override bool IsPageValid(string pageId)
		{
			// The file page runs its own path checks and warnings; every other page gets the
			// generic "nothing selected" warning when EnsureValid fails.
			if (pageId == "PageUseFile")
				return EnsureEntered();
			if (!EnsureValid(pageId))
			{
				ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorNoObjectsSelected);
				return false;
			}
			return base.IsPageValid(pageId);
		}
		/// <summary>Проверяет отмеченные чекбокc'ами элементы на странице(Tables/Users/Tablespaces)</summary>
		private bool EnsureValid(string e)
		{
			// User mode needs both the source and target user. Tablespace mode needs datafiles,
			// and PageUsers needs owners; any other page id passes.
			if (e == "PageImportUsers")
				return !string.IsNullOrEmpty(FromUser) && !string.IsNullOrEmpty(ToUser);
			if (e == "PageImportTablespaces")
				return !string.IsNullOrEmpty(Datafiles);
			return e != "PageUsers" || !string.IsNullOrEmpty(Owners);
		}
		#endregion
		
		#region do work
		protected override void DoExecuteInternal()
		{
			ServiceManager.Output.Window.Show();
			// Scrolling of the "General" pane is set only for the default IDE type.
			if (ServiceManager.Shell.IdeType == default(IdeType))
				ServiceManager.Output.SetScroll("General", true);

			// The import runs off the UI thread; the loop below keeps the window responsive with
			// DoEvents every 50 ms until the work ends.
			workingThread = new Thread(new ThreadStart(ExecuteImportUtility));
			workingThread.CurrentCulture = ServiceManager.CultureInfo;
			workingThread.Start();
			while (true)
			{
				// Stops when the worker has ended and the output thread has ended or was never
				// started or created, which covers a failure before outputThread.Start.
				if ((workingThread.ThreadState == System.Threading.ThreadState.Aborted || workingThread.ThreadState == System.Threading.ThreadState.Stopped) &&
					(outputThread == null || outputThread.ThreadState == System.Threading.ThreadState.Aborted || outputThread.ThreadState == System.Threading.ThreadState.Stopped || outputThread.ThreadState == System.Threading.ThreadState.Unstarted))
					break;

				Application.DoEvents();
				Thread.Sleep(50);
			}
			// A false status (a log was produced but lacks the "IMP-00000:" marker past index 0)
			// triggers a refresh of the connection's object tree.
			if (!CheckStatus())
				((INode)ConnectionSupport.DataConnection).ParentHierarchy.StartRefresh((INode)ConnectionSupport.DataConnection);
		}
		#endregion

		#region Abort()
		public override void Abort()
		{
			if (schemaType != ConnectionSupport.SchemaType)
				throw new InvalidOperationException("когда такое может быть?");

			// While the process runs, the user is asked first. base.Abort runs before Kill, so
			// Aborted is already set when the output thread prints its closing line;
			// InvalidOperationException from a process that exits in between is swallowed.
			if (externalProcess != null)
			{
				if (!externalProcess.HasExited)
				{
					if (ServiceManager.Messages.AskQuestion(Window, string.Format(SR.AbortQuestion, OracleSR.Importing)))
					{
						try
						{
							base.Abort();
							externalProcess.Kill();
						}
						catch (System.InvalidOperationException) { }
					}
				}
				else
				{
					// The process has already exited, so only the helper threads are left to stop.
					base.Abort();
					if (workingThread != null) workingThread.Abort();
					if (outputThread != null) outputThread.Abort();
				}
			}
			else
				base.Abort();
		}
		#endregion

		#region lowlevel
		private bool EnsureEntered()
		{
			// Compares the paths as entered, before ValidatePath may rewrite them; for example,
			// equal dump and config paths are rejected at once.
			if (dumpPath == confPath || dumpPath == indexPath || confPath == indexPath)
			{
				ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorEqualFilesImport);
				return false;
			}

			// The dump file must already exist; any result other than success or permitted
			// overwrite ends with the "dump not found" warning.
			ValidatePathResult valRes = FileUtils.ValidatePath(ref dumpPath, DefaultFolder, ValidatePathOptions.ExistingFile);
			
			switch (valRes)
			{
				case ValidatePathResult.Success:
				case ValidatePathResult.FileOverwritePermitted:
					string overwFiles = string.Empty;
					// Overwrite flags decide which existing files are listed for confirmation;
					// after the user agrees, the flags are cleared to None, so later checks list
					// nothing.
					bool cfgPerm = (OverwriteFiles & OverwriteFiles.Config) == OverwriteFiles.Config;
					// Проверяем файл конфигурации
					valRes = FileUtils.ValidatePath(ref confPath, DefaultFolder, ValidatePathOptions.MessageOnFailure);
					switch (valRes)
					{
						case ValidatePathResult.FileNotFound:
							ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorConfNotExists);
							return false;
						case ValidatePathResult.UserCancel:
							return false;
						case ValidatePathResult.FileOverwritePermitted:
							if (cfgPerm)
								overwFiles = string.Format("{0}{1}{2}", overwFiles, Environment.NewLine, confPath);
							break;
					}

					bool indPerm = (OverwriteFiles & OverwriteFiles.Index) == OverwriteFiles.Index;
					// Проверяем файл индекса
					valRes = FileUtils.ValidatePath(ref indexPath, DefaultFolder, ValidatePathOptions.MessageOnFailure);
					switch (valRes)
					{
						case ValidatePathResult.FileNotFound:
							// A missing index file is not an error: the path is cleared, so no
							// INDEXFILE line is written.
							indexPath = string.Empty;
							break;
						case ValidatePathResult.UserCancel:
							return false;
						case ValidatePathResult.FileOverwritePermitted:
							if (indPerm)
								overwFiles = string.Format("{0}{1}{2}", overwFiles, Environment.NewLine, indexPath);
							break;
					}
			
					if (overwFiles != string.Empty)
					{
						bool retValue = ServiceManager.Messages.AskQuestion(Window, SR.ConfirmFilesReplace, overwFiles);
						if (retValue)
							OverwriteFiles = OverwriteFiles.None; //  Перезаписать все
						return retValue;
					}
					return true;
				default:
					ServiceManager.Messages.ShowWarning(Window, OracleSR.ErrorDumpNotExists);
					return false;
			}
		}

		private bool HasFailed()
		{
			// Failure means a caught exception in the worker or a non-zero exit code; ExitCode is
			// read only after WaitForExit has returned.
			return workProcessMsg != "" || (externalProcess != null && externalProcess.ExitCode != 0);
		}

		private bool CheckStatus()
		{
			// True when no process was started, or when "IMP-00000:" occurs in the output at an
			// index above 0; text that begins with the marker at index 0 gives false.
			return !logFile || (finalOutput.ToString().IndexOf("IMP-00000:") > 0);
		}

		private void ShowOutput()
		{
			// While this thread reads, StopOutput makes OutputFinalExecutionOutput return at once.
			// The closing line is printed only after standard error reaches end of stream.
			StopOutput = true;
			while (true)
			{
				string line = inputReader.ReadLine();
				if (line == null) break;

				// Blank lines before the first non-empty line are dropped, so the captured text
				// starts with real output.
				if (finalOutput.Length == 0)
				{
					if (String.IsNullOrEmpty(line)) continue;
				}
				finalOutput.Append(line + Environment.NewLine);
				ServiceManager.Output.OutputString("General", line, false);
			}
			StopOutput = false;
			OutputFinalExecutionOutput();
		}
		
		private void OutputFinalExecutionOutput()
		{
			// Both the worker's finally block and ShowOutput call this; the flag keeps the summary
			// from appearing before all output has been read.
			if (StopOutput) return;

			if (Aborted)
				ServiceManager.Output.OutputString("General", OracleSR.AbortImport, true);
			else
			{
				if (workProcessMsg != string.Empty)
					ServiceManager.Output.OutputString("General", workProcessMsg, false);

				ServiceManager.Output.OutputString("General", OracleSR.ImportFinished, true);
			}
		}

		private void ExecuteImportUtility()
		{
			ServiceManager.Output.OutputString("General", OracleSR.ImportStarted, true);

			workProcessMsg = "";
			// message names the current stage (writing config, deleting log, starting utility), so
			// a caught exception is reported with the step it came from.
			string message = OracleSR.ErrorWriteConfig;
			try
			{
				// The parameter file is overwritten each run, using the system default encoding.
				using (StreamWriter sw = new StreamWriter(confPath, false, Encoding.Default))
				{
					// For example, user u, password p, server srv and a non-default mode SysDba
					// give USERID='u/p@srv as SysDba'; the default mode adds nothing.
					string userName = userId + "/" + password + "@" + serverName;
					if (ConnectionMode != default(OracleConnectMode).ToString())
						userName = userName + " as " + ConnectionMode;
					sw.WriteLine("USERID='" + userName + "'");

					switch (Mode)
					{
						case Modes.Full:
							sw.WriteLine("FULL=Y");
							if (schemaName.Length > 0)
								sw.WriteLine("TOUSER=" + schemaName);
							// Only System and Restore write an INCTYPE line; any other increment
							// type leaves the utility's default.
							switch (inctype)
							{
								case IncrementType.System:
									sw.WriteLine("INCTYPE=SYSTEM");
									break;
								case IncrementType.Restore:
									sw.WriteLine("INCTYPE=RESTORE");
									break;
							}
							break;
						case Modes.Tablespace:
							sw.WriteLine("TRANSPORT_TABLESPACE=Y");
							sw.WriteLine("DATAFILES=(" + Datafiles + ")");
							if (TableSpaces.Length > 0)
								sw.WriteLine("TABLESPACES=(" + TableSpaces + ")");
							if (Owners.Length > 0)
								sw.WriteLine("TTS_OWNERS=(" + Owners + ")");
							break;
						// In table mode each of TABLES, FROMUSER and TOUSER is written only when
						// non-empty, while user mode always writes both user lines.
						case Modes.Table:
							if (tableList.Length > 0)
							{
								sw.WriteLine("TABLES=(" + tableList + ")");
							}
							if (fromUser.Length > 0)	
								sw.WriteLine("FROMUSER=" + fromUser);
							if (toUser.Length > 0)
								sw.WriteLine("TOUSER=" + toUser);
							break;
						case Modes.User:
							sw.WriteLine("FROMUSER=" + fromUser);
							sw.WriteLine("TOUSER=" + toUser);
							break;
					}
					sw.WriteLine("FILE=\"" + dumpPath + "\"");
					sw.WriteLine("LOG=\"" + LogFilePath + "\"");
					if (indexPath.Length > 0)
						sw.WriteLine("INDEXFILE=\"" + indexPath + "\"");
					// The data option flags are written for every mode except transportable
					// tablespaces; each flag becomes Y when its bit is set in options, and DESTROY
					// follows the Reuse bit.
					if (Mode != Modes.Tablespace)
					{
						sw.WriteLine("ROWS=" + ((options & Parameters.Rows) != 0 ? 'Y' : 'N'));
						sw.WriteLine("INDEXES=" + ((options & Parameters.Indexes) != 0 ? 'Y' : 'N'));
						sw.WriteLine("CONSTRAINTS=" + ((options & Parameters.Constraints) != 0 ? 'Y' : 'N'));
						sw.WriteLine("GRANTS=" + ((options & Parameters.Grants) != 0 ? 'Y' : 'N'));
						sw.WriteLine("DESTROY=" + ((options & Parameters.Reuse) != 0 ? 'Y' : 'N'));
						sw.WriteLine("IGNORE=" + ((options & Parameters.Ignore) != 0 ? 'Y' : 'N'));
						sw.WriteLine("COMMIT=" + ((options & Parameters.Commit) != 0 ? 'Y' : 'N'));
						sw.WriteLine("SHOW=" + ((options & Parameters.Show) != 0 ? 'Y' : 'N'));
					}
				}

				message = OracleSR.ErrorDeleteLog;
				// Deleting the previous log stops the viewer from showing an older run's text if
				// the utility writes no new log.
				if (File.Exists(LogFilePath))
					File.Delete(LogFilePath);

				message = OracleSR.ErrorStartImportUtility;
				outputThread = new Thread(new ThreadStart(ShowOutput));
				outputThread.CurrentCulture = ServiceManager.CultureInfo;

				externalProcess = new System.Diagnostics.Process();
				externalProcess.StartInfo.FileName = executablePath;
				// Only standard error is redirected and read; standard input is redirected and
				// then closed, so the utility gets end of input instead of waiting for it.
				externalProcess.StartInfo.UseShellExecute = false;
				externalProcess.StartInfo.RedirectStandardError = true;
				externalProcess.StartInfo.RedirectStandardInput = true;
				externalProcess.StartInfo.CreateNoWindow = true;
				externalProcess.StartInfo.Arguments = "PARFILE='" + confPath + "'";
				externalProcess.Start();
				// From here on, logFile marks that the utility started, which CheckStatus and
				// AllowLog depend on.
				logFile = true;
				// inputReader has to be set before outputThread starts, because ShowOutput reads
				// it on its first line.
				inputReader = externalProcess.StandardError;
				externalProcess.StandardInput.Close();
				outputThread.Start();

				externalProcess.WaitForExit();
			}
			catch (System.Exception ex)
			{
				// For example, a failure while writing the config gives the config error text
				// followed by the exception message in quotes.
				workProcessMsg = message + "\"" + ex.Message + "\"";
			}
			finally
			{
				if (!string.IsNullOrEmpty(workProcessMsg))
					OutputFinalExecutionOutput();
			}
		}

		/// <summary>
		/// Gives the log viewer's TextProvider delegate the text captured from standard error.
		/// </summary>
		private string GetFinalExecutionOutput()
		{
			return FinalExecutionOutput;
		}
		#endregion

		#region Properties
		protected override System.Drawing.Icon Icon
		{
			get
			{
				if (icon == null)
				{
					// Loaded from the assembly's embedded icon on first use and cached.
					icon = MiscUtils.GetIcon(Assembly.GetExecutingAssembly(), "restore-data.ico");
				}
				return icon;
			}
		}

		private bool StopOutput
		{
			get
			{
				lock (stopOutput)
				{
					return stopOutput == "True";
				}
			}
			set
			{
				lock (stopOutput)
				{
					stopOutput = value.ToString();
				}
			}
		}

		/// <summary>
		/// A fixed "imp.log" in the user's temp folder is used for the LOG parameter, the deletion
		/// before each run and the viewer in AfterWork.
		/// </summary>
		private string LogFilePath
		{
			get { return Path.Combine(Path.GetTempPath(), "imp.log"); }
		}

		public bool AllowLog { get { return logFile; } }
		public int ClientVersionNumber { get { return clientVersionNumber; } }
		public string ConnectionMode { get { return connectMode; } }
		public string Datafiles { set { datafiles = value; } get { return datafiles; } }
		/// <summary>
		/// Checked in this order: a user abort wins; a failure with a passing CheckStatus gives the
		/// fail label with workProcessMsg, and a failure without it gives the warning label; no
		/// failure gives success.
		/// </summary>
		public string ExecutionMessage
		{
			get
			{
			    if (Aborted)
				    return OracleSR.UserAbort;
			    if (HasFailed())
			    {
				    if (CheckStatus())
				    {
                        return string.Format(OracleSR.ImpFailCompleteLabel, workProcessMsg);
				    }
                    else
                    {
                        return OracleSR.ImpWarningCompleteLabel;
                    }
			    }
                else
                {
			    	return OracleSR.ImpSuccessCompleteLabel;
                }
			}
		}
		public string FinalExecutionOutput { get { return finalOutput.ToString(); } }
		public string FromUser { set { fromUser = value; } get { return fromUser; } }
		public IncrementType Increment { set { inctype = value; } }
		public Modes Mode
		{
			set
			{
				// The page sequence is rebuilt only on a real change; setting the same mode again
				// does nothing.
				if (mode != value)
				{
					ChangeSequence();
					mode = value;
				}
			}
			get
			{
				return mode;
			}
		}
		public string IndexFile { get { return indexPath; } }
		public string NewSchema { set { schemaName = value; } }
		public Parameters Options { set { options = value; } }
		public OverwriteFiles OverwriteFiles
		{
			get { return overwriteFiles; }
			set { overwriteFiles = value; }
		}
		public string Owners { set { owners = value; } get { return owners; } }
		public string TableList { set { tableList = value; } get { return tableList; } }
		public TableModes TableMode
		{
			set
			{
				// The sequence changes only when switching into or out of TableSelect, since only
				// that mode adds PageImportTableSelect; switching between two other modes keeps
				// it.
				if (tableMode != value && (tableMode == TableModes.TableSelect || value == TableModes.TableSelect))
					ChangeSequence();
				tableMode = value;
			}
			get
			{
				return tableMode;
			}
		}
		public string TableSpaces { set { tableSpaces = value; } get { return tableSpaces; } }
		public string ToUser { set { toUser = value; } get { return toUser; } }
		public bool UsersSelect { set { usersSelect = value; } get { return usersSelect; } }

		public System.Collections.ArrayList AvailableUsers
		{
			get
			{
				// Filled once from the connection's database names; later changes on the server
				// are not seen by this instance.
				if (users == null)
				{
					users = new System.Collections.ArrayList();
					users.AddRange((ICollection)ConnectionSupport.GetDatabaseNames(false));
				}
				return users;
			}
		}
		public ImageList DbImages
		{
			get
			{
				// Holds one 16x16, 32-bit image built on first use.
				if (dbImages == null)
				{
					dbImages = new ImageList();
					dbImages.Images.Add(ServiceManager.Images.GetImage(1400));
					dbImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
					dbImages.ImageSize = new Size(16, 16);
					dbImages.TransparentColor = Color.Transparent;
				}
				return dbImages;
			}
		}
		public string DefaultFolder
		{
			get
			{
				// Starts from the user's Personal folder, then lets the registry value written by
				// Dispose replace it.
				if (String.IsNullOrEmpty(defaultImportFolder))
				{
					defaultImportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					defaultImportFolder = RegUtils.GetDirectoryFromRegistry(defaultImportFolder, Name + "DbImportFolder", false);
				}
				return defaultImportFolder;
			}
			set { defaultImportFolder = value; }
		}

		public override IDataConnectionSupport ConnectionSupport
		{
			set
			{
				// Direct connections are rejected before anything is stored, so the wizard never
				// opens one.
				OracleConnectionStringBuilder sb = new OracleConnectionStringBuilder(value.ConnectionString);
				if (sb.Direct)
					throw new MessageException(OracleSR.ErrorDirectNotSupported);

				base.ConnectionSupport = value;
				Caption = OracleSR.UtilityImportWizardCaption + " - [" + ConnectionSupport.DataConnection.Name + "]";
				// The connection is opened before the schema type and client version are read from
				// it; Abort and Dispose compare schemaType with the connection's current type.
				ConnectionSupport.Open();
				schemaType = ConnectionSupport.SchemaType;
				userId = sb.UserId;
				password = sb.Password;
				serverName = sb.Server;
				connectMode = sb.ConnectMode.ToString();
				clientVersionNumber = (int)ConnectionSupport.GetProperty("ClientVersionNumber");
				// The utility path depends on the Oracle home and the server and client versions;
				// clientVersionNumber is passed by ref, so the lookup may change it.
				executablePath = Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard.GetUtilityFile(sb.Home, false, ConnectionSupport.ServerInformation.ServerVersionNumber, ref clientVersionNumber);
			}
		}
        #endregion
    }
}
