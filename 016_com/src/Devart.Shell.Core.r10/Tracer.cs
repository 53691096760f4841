namespace Devart.Shell.Common
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Security.Permissions;
	using System.Text;
	using System.Threading;
	using Devart.Common;
	using Devart.Shell.Common.Utils;
	using Microsoft.Win32;

	/// <summary>
	/// Provides methods and constants for logging and tracing.
	/// </summary>
	public static class Tracer
	{
		#region Fields
		// Trace switch can be chaged from application config.
		private static TraceSwitch generalTraceSwitch;

		private static bool IsTracerClosed;
		private static TraceLevel minTraceLevel;
		private static string logFilePath;
		private static string configFolderPath;
		private static string baseLogName;
		private static TextWriterTraceListener listener;
		private static SafeDeleteLogFileHelper safeDeleteLogFileHndlr;

		// The ID of the main thread is initialized when the Tracer class is constructed.
		// It enables thread-specific output in WriteInfoLine()/WriteErrorLine()/etc. methods.
		private static int t_mainThreadID;
		#endregion

		#region .cctor
		static Tracer()
		{
			t_mainThreadID = Thread.CurrentThread.ManagedThreadId;
			generalTraceSwitch = new TraceSwitch("General", "Entire application switch");
			minTraceLevel = generalTraceSwitch.Level;

			// Set auto flush.
			Trace.AutoFlush = true;

			// Get base name of an application
			Assembly assembly = Assembly.GetEntryAssembly();
			if (assembly != null)
			{
				baseLogName = assembly.GetName().Name;
			}
			else
			{
				baseLogName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName);
			}

			// Get folder of app's config under "Application Data" directory.
			ProductInfoAttribute info = null;
			if (assembly != null)
			{
				info = Attribute.GetCustomAttribute(assembly, typeof(ProductInfoAttribute)) as ProductInfoAttribute;
			}
			else
			{
				foreach (Assembly assm in AppDomain.CurrentDomain.GetAssemblies())
				{
					info = Attribute.GetCustomAttribute(assm, typeof(ProductInfoAttribute)) as ProductInfoAttribute;
					if (info != null)
					{
						break;
					}
				}
			}
			configFolderPath = (info == null)
				? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
				: info.ConfigFolderPath;

			// Form app's log path.
			logFilePath = Path.Combine(configFolderPath, baseLogName + DateTime.Now.ToString(String.Format("_yyyy-MM-dd_HH-mm-ss_{0}_{1}", Process.GetCurrentProcess().Id, AppDomain.CurrentDomain.Id)) + ".log");

			// Safe deleted log file helper.
			safeDeleteLogFileHndlr = new SafeDeleteLogFileHelper(logFilePath);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the base name of the log fie that belongs to the main thread.
		/// </summary>
		public static string BaseLogName
		{
			get { return baseLogName; }
		}

		/// <summary>
		/// Gets the path to the log file that belongs to the main thread.
		/// </summary>
		public static string LogFilePath
		{
			get { return logFilePath; }
		}

		/// <summary>
		/// Gets the path to the folder that contains the log.
		/// </summary>
		public static string LogFolder
		{
			get { return configFolderPath; }
		}

		/// <summary>
		/// Gets the trace level.
		/// </summary>
		public static TraceLevel Level
		{
			get { return generalTraceSwitch.Level; }
		}

		/// <summary>
		/// Gets a value indicating whether to delete log after exit.
		/// </summary>
		public static bool DeleteLogAfterExit
		{
			get
			{
				if (safeDeleteLogFileHndlr == null)
				{
					return false;
				}
				return safeDeleteLogFileHndlr.IsSafeDeleteLogFile;
			}
		}
		#endregion

		#region Methods of the Tracer
		/// <summary>
		/// Writes a string to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="message">The string to write.</param>
		public static void WriteLine(string message)
		{
			try
			{
				if (generalTraceSwitch.TraceVerbose)
				{
					Trace.WriteLine(message);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the start application logging time to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than Minor.
		/// </summary>
		public static void WriteStartLine()
		{
			if (generalTraceSwitch.TraceInfo)
			{
				Trace.WriteLine(string.Format("Logging started at {0}",
					DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat)));
			}
		}

		/// <summary>
		/// Writes the finish application logging time to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than Minor.
		/// </summary>
		public static void WriteFinishLine()
		{
			if (generalTraceSwitch.TraceInfo)
			{
				Trace.IndentLevel = 0;
				Trace.WriteLine(string.Format("Logging finished at {0}",
					DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat)));
				Trace.Write("\n");
			}
		}

		/// <summary>
		/// Writes the specified exception to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="e">The exception.</param>
		[Conditional("TRACE")]
		public static void WriteException(Exception e)
		{
			if (!generalTraceSwitch.TraceError)
			{
				return;
			}
			if (e == null)
			{
				Trace.WriteLine("An exception was thrown");
				return;
			}
			var CurrentLevel = Trace.IndentLevel;
			while (e != null)
			{
				Trace.WriteLine("Exception: ");
				Trace.Indent();
				Trace.WriteLine("Type = " + e.GetType().ToString());
				Trace.WriteLine("Message = " + e.Message);
				Trace.WriteLine("Source = " + e.Source);
				Trace.WriteLine("StackTrace = ");
				Trace.Indent();
				if (e.StackTrace != null)
				{
					foreach (var s in e.StackTrace.Split('\n'))
					{
						Trace.WriteLine(s.TrimStart());
					}
				}
				Trace.Indent();
				Trace.Indent();
				e = e.InnerException;
			}
			Trace.IndentLevel = CurrentLevel;
		}

		/// <summary>
		/// Writes a string and an information type to the trace listeners in the System.Diagnostics.Trace.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="message">The string to write.</param>
		[Conditional("TRACE")]
		public static void WriteInfoLine(string message)
		{
			if (!generalTraceSwitch.TraceInfo)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId == t_mainThreadID)
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2}", DateTime.Now, "info", message));
			}
			else
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2} | {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, "info", message));
			}
		}

		/// <summary>
		/// Writes a string and an information type to the trace listeners in the System.Diagnostics.Trace.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="messageFormat">The string to format.</param>
		/// <param name="args">An array object containing zero or more objects to format.</param>
		[Conditional("TRACE")]
		public static void WriteInfoLine(string messageFormat, params object[] args)
		{
			if (!generalTraceSwitch.TraceInfo)
			{
				return;
			}
			var message = string.Format(messageFormat, args);
			if (Thread.CurrentThread.ManagedThreadId == t_mainThreadID)
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2}", DateTime.Now, "info", message));
			}
			else
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2} | {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, "info", message));
			}
		}

		/// <summary>
		/// Writes a string and an warning type to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="message">The string to write.</param>
		[Conditional("TRACE")]
		public static void WriteWarningLine(string message)
		{
			if (!generalTraceSwitch.TraceWarning)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId == t_mainThreadID)
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2}", DateTime.Now, "warning", message));
			}
			else
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2} | {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, "warning", message));
			}
		}

		/// <summary>
		/// Writes a string and an warning type to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="messageFormat">The string to format.</param>
		/// <param name="args">An array object containing zero or more objects to format.</param>
		[Conditional("TRACE")]
		public static void WriteWarningLine(string messageFormat, params object[] args)
		{
			if (!generalTraceSwitch.TraceWarning)
			{
				return;
			}
			var message = string.Format(messageFormat, args);
			if (Thread.CurrentThread.ManagedThreadId == t_mainThreadID)
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2}", DateTime.Now, "warning", message));
			}
			else
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2} | {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, "warning", message));
			}
		}

		/// <summary>
		/// Writes a string and an error type to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="message">The string to write.</param>
		[Conditional("TRACE")]
		public static void WriteErrorLine(string message)
		{
			if (!generalTraceSwitch.TraceError)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId == t_mainThreadID)
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2}", DateTime.Now, "error", message));
			}
			else
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2} | {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, "error", message));
			}
		}

		/// <summary>
		/// Writes a string and an error type to the trace listeners in the System.Diagnostics.Debug.Listeners collection if the trace is enabled and the trace level is greater than or equal to the trace level switch.
		/// </summary>
		/// <param name="messageFormat">The string to format.</param>
		/// <param name="args">An array object containing zero or more objects to format.</param>
		[Conditional("TRACE")]
		public static void WriteErrorLine(string messageFormat, params object[] args)
		{
			if (!generalTraceSwitch.TraceError)
			{
				return;
			}
			var message = string.Format(messageFormat, args);
			if (Thread.CurrentThread.ManagedThreadId == t_mainThreadID)
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2}", DateTime.Now, "error", message));
			}
			else
			{
				Trace.WriteLine(String.Format("{0} | {1} | {2} | {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, "error", message));
			}
		}

		/// <summary>
		/// Closes the logging.
		/// </summary>
		[Conditional("TRACE")]
		public static void Close()
		{
			if (!IsTracerClosed)
			{
				WriteFinishLine();
				Trace.Close();
				IsTracerClosed = true;
				safeDeleteLogFileHndlr?.Dispose();
			}
		}

		/// <summary>
		/// Gets the tracer state.
		/// </summary>
		/// <returns>Return MarshalByRefObject that represent state of register stack.</returns>
		public static MarshalByRefObject GetState()
		{
			return new RetMBRO(generalTraceSwitch.Level, listener);
		}

		/// <summary>
		/// Configures tracer by specific object that represents state of trace's register stack.
		/// </summary>
		/// <param name="obj">MarshalByRefObject configured by method Tracer.GetState().</param>
		public static void Configure(MarshalByRefObject obj)
		{
			var registeredState = obj as RetMBRO;
			if (registeredState == null)
			{
				throw new ArgumentException();
			}
			generalTraceSwitch.Level = registeredState.TraceLevel;
			if (generalTraceSwitch.Level < minTraceLevel)
			{
				generalTraceSwitch.Level = minTraceLevel;
			}
			if (listener != null)
			{
				listener.Flush();
				listener.Close();
				Trace.Listeners.Remove(listener);
				listener = null;
			}

			// reset flag of safe deleted log file
			safeDeleteLogFileHndlr?.Dispose();
			safeDeleteLogFileHndlr = null;
			if ((int)generalTraceSwitch.Level > 0)
			{
				listener = registeredState.Listener;
				if (listener != null)
				{
					Trace.Listeners.Add(listener);
				}
			}
		}

		/// <summary>
		/// Configures tracer using the specific root of registry.
		/// </summary>
		/// <param name="registryRoot">Specifies the root of registry.</param>
		public static void Configure(string registryRoot)
		{
			RegistryKey key = null;
			try
			{
				key = Registry.CurrentUser.OpenSubKey(registryRoot + "Options\\Shell");
			}
			catch (Exception) { }
			TraceLevel defaultTraceLevel = TraceLevel.Error;
			if (key == null)
			{
				SetLogLevel(defaultTraceLevel);
				SafeDeleteLogFile(true);
			}
			else
			{
				try
				{
					IObjectStorage storage = new ObjectSerializer.RegistryStorage(key);
					var res = storage["TraceLevel"];
					TraceLevel traceLevel;
					if (res != null && Enum.TryParse(res.ToString(), out traceLevel))
					{
						SetLogLevel(traceLevel == TraceLevel.Off ? defaultTraceLevel : traceLevel);
					}
					else
					{
						SetLogLevel(defaultTraceLevel);
					}
					res = storage["DeleteAppLogFile"];
					bool deleteLogFile;
					if (res != null && bool.TryParse(res.ToString(), out deleteLogFile))
					{
						SafeDeleteLogFile(deleteLogFile);
					}
					else
					{
						SafeDeleteLogFile(true);
					}
				}
				catch (Exception) { }
				key.Close();
			}
			var optionService = ServiceManager.TryGetService<IOptionService>();
			if (optionService == null)
			{
				ServiceManager.ServiceCreated += OnServiceCreated;
			}
			else
			{
				optionService.OptionsChanged += OnOptionsChanged;
			}
		}

		/// <summary>
		/// Configures tracer using the specific group with configuration's options.
		/// </summary>
		/// <param name="optionGroup">Specifies the configuration's options group.</param>
		public static void Configure(IOptionGroup optionGroup)
		{
			var traceLevel = optionGroup.GetValue<TraceLevel>("TraceLevel");
			var deleteLogFile = optionGroup.GetValue<bool>("DeleteAppLogFile");
			Configure(traceLevel, deleteLogFile);
		}

		/// <summary>
		/// Configures tracer using the specified trace level and log file deletion flag.
		/// </summary>
		/// <param name="traceLevel">Specifies the level of tracing.</param>
		/// <param name="needDeleteLogFile">Should delete log file after closing or not.</param>
		public static void Configure(TraceLevel traceLevel, bool needDeleteLogFile)
		{
			SetLogLevel(traceLevel);
			SafeDeleteLogFile(needDeleteLogFile);
		}

		private static void SafeDeleteLogFile(bool deleteLogFile)
		{
			if (safeDeleteLogFileHndlr != null)
			{
				safeDeleteLogFileHndlr.IsSafeDeleteLogFile = deleteLogFile;
			}
		}

		private static void SetLogLevel(TraceLevel level)
		{
			generalTraceSwitch.Level = level;
			if (generalTraceSwitch.Level < minTraceLevel)
			{
				generalTraceSwitch.Level = minTraceLevel;
			}
			if ((int)generalTraceSwitch.Level > 0)
			{
				if (listener == null)
				{
					try
					{
						listener = new TextWriterTraceListener(new StreamWriter(
							new FileStream(logFilePath, FileMode.Append, FileAccess.Write, FileShare.Read), Encoding.UTF8));
						Trace.Listeners.Add(listener);
					}
					// ERROR_SHARING_VIOLATION
					catch (IOException ex) when (WinUtils.GetHResultCode(ex.HResult) == 32)
					{
						throw;
					}
					catch (IOException)
					{
						listener = null;
					}
				}
			}
			else
			{
				if (listener != null)
				{
					listener.Flush();
					listener.Close();
					Trace.Listeners.Remove(listener);
					listener = null;
				}
			}
		}
		#endregion

		#region Events
		private static void OnOptionsChanged(object sender, OptionsChangedEventArgs e)
		{
			if (e.OptionGroupId == "Shell")
			{
				Configure(e.OptionGroup);
			}
		}

		private static void OnServiceCreated(Guid iid, object service)
		{
			if (iid == typeof(IOptionService).GUID)
			{
				ServiceManager.Options.OptionsChanged += OnOptionsChanged;
				ServiceManager.ServiceCreated -= OnServiceCreated;
			}
		}
		#endregion

		#region RetMBRO
		sealed class RetMBRO : MarshalByRefObject
		{
			#region Constructors
			public RetMBRO(TraceLevel level, TextWriterTraceListener lst)
			{
				TraceLevel = level;
				Listener = lst;
			}
			#endregion

			#region Properties
			public TraceLevel TraceLevel { get; private set; }
			public TextWriterTraceListener Listener { get; private set; }
			#endregion
		}
		#endregion

		#region SafeDeleteLogFileHelper
		/// <summary>
		/// Wrapper class indicating whetehr to delete the missed log file or not.
		/// </summary>
		sealed class SafeDeleteLogFileHelper : IDisposable
		{
			#region Readonly and static fields
			/// <summary>
			/// The file ath of the log file.
			/// </summary>
			private readonly string logFilePath;
			#endregion

			#region Constructors and destructor
			~SafeDeleteLogFileHelper()
			{
				DoDispose();
			}

			internal SafeDeleteLogFileHelper(string logFilePath)
			{
				this.logFilePath = logFilePath;
				IsSafeDeleteLogFile = true;
			}
			#endregion

			#region Indexers
			/// <summary>
			/// Gets or sets value indicating whether or not to delete log file.
			/// </summary>
			public bool IsSafeDeleteLogFile { get; set; }
			#endregion

			#region Methods
			/// <summary>
			/// Disposes the instance of SafeDeleteLogFileHelper, releasing all unmanaged resources.
			/// </summary>
			public void Dispose()
			{
				DoDispose();
				GC.SuppressFinalize(this);
			}

			private void DoDispose()
			{
				if (IsSafeDeleteLogFile && !string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
				{
					try
					{
						// attempt to clear read-only attribute. failure is perfectly acceptable.
						FileUtils.ClearReadOnlyAttribute(logFilePath);

						// attempt to delete the file. failure is perfectly acceptable.
						File.Delete(logFilePath);
					}
					catch { }
					IsSafeDeleteLogFile = false;
				}
			}
			#endregion
		}
		#endregion
	}
}
