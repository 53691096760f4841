/*
 * Static logger that writes each message through System.Diagnostics.Trace, prefixed with the short
 * time and the source name and separated by a resource string, under a shared lock. TraceFileScope
 * attaches an appending UTF-8 file listener to Trace and detaches it on Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using ErrorReporting;

namespace tJM4AeeV6UU9k9UXPtF
{
	class TraceLog
	{
		internal static void Initialize(string directory, string name)
		{
			sourceName = name;
			// The log path and the start line are set only on the first call; later calls only
			// replace sourceName.
			if (string.IsNullOrEmpty(logFilePath))
			{
				logFilePath = Path.Combine(directory, ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(21002));
				WriteInfo(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(21034) + DateTime.Now.ToString());
			}
		}

		internal static void WriteInfo(string message)
		{
			lock (syncRoot)
				Trace.TraceInformation(DateTime.Now.ToShortTimeString() + ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(21052) + sourceName + ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(21052) + message);
		}

		internal static void WriteError(string message)
		{
			lock (syncRoot)
				Trace.TraceError(DateTime.Now.ToShortTimeString() + ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(21052) + sourceName + ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(21052) + message);
		}

		static string logFilePath;
		static object syncRoot = new object();
		static string sourceName;

		class TraceFileScope : IDisposable
		{
			TextWriterTraceListener listener;

			/// <summary>
			/// Appends to the file and lets other readers open it. If opening fails, listener stays
			/// null and Dispose does nothing.
			/// </summary>
			public TraceFileScope(string path)
			{
				try
				{
					listener = new TextWriterTraceListener(
						new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read), Encoding.UTF8));
					Trace.Listeners.Add(listener);
					// AutoFlush is global to Trace and remains on after Dispose.
					Trace.AutoFlush = true;
				}
				catch
				{
					listener = null;
				}
			}

			public void Dispose()
			{
				if (listener != null)
				{
					Trace.Listeners.Remove(listener);
					listener.Dispose();
				}
			}
		}
	}
}
