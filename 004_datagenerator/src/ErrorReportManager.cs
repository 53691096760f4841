/*
 * Registers, at most once per process, an error handler with the shell's error-report service that
 * suppresses one narrow kind of exception. Suppression needs an ArgumentException whose target
 * site contains a resource string, whose Source equals the product assembly's name, and whose
 * message matches, word by word, a format string read by reflection from Environment. Each other
 * handler hook returns a neutral default. Each suppression decision is written to TraceLog.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using tJM4AeeV6UU9k9UXPtF;

namespace ErrorReporting
{
	class ErrorReportManager
	{
		protected ErrorReportManager()
		{
		}

		public static ErrorReportManager GetInstance()
		{
			if (instance == null)
				instance = new ErrorReportManager();
			return instance;
		}

		/// <summary>
		/// The handler's source is the simple name of the assembly that defines productInfo's
		/// runtime type. If the service is unavailable, the method returns without marking
		/// registration, so a later call can try again.
		/// </summary>
		internal void RegisterErrorHandler(IProductInfo productInfo)
		{
			if (registered)
				return;
			IErrorReportService service = ServiceManager.GetService<IErrorReportService>();
			if (service == null)
				return;
			try
			{
				service.AddErrorHandler(new ErrorFilterHandler(productInfo.GetType().Assembly.GetName().Name));
			}
			finally
			{
				// Set in finally, so an exception from AddErrorHandler still marks the handler as
				// registered and later calls will not retry.
				registered = true;
			}
		}

		static ErrorReportManager instance;
		static bool registered;

		class ErrorFilterHandler : IErrorHandler
		{
			string source;

			public ErrorFilterHandler(string source)
			{
				Source = source;
			}

			public void AddErrorReportText(ErrorReportInfoType infoType, System.Text.StringBuilder builder, object sender, IProductInfo productInfo, ErrorReportData data)
			{
			}

			public string GetCustomMessage(Exception exception)
			{
				return null;
			}

			public bool IsFatalException(object sender, Exception exception)
			{
				return false;
			}

			public bool IsMessageException(object sender, Exception exception)
			{
				return false;
			}

			public bool ShouldShowMessageException(object sender, Exception exception)
			{
				return false;
			}

			/// <summary>
			/// Returns true only when all four checks hold. A null exception leaves every flag
			/// false, so it is never suppressed.
			/// </summary>
			public bool ShouldSuppressException(object sender, Exception exception)
			{
				bool isArgumentException = exception is ArgumentException;
				bool targetSiteMatches = false;
				bool sourceMatches = false;
				bool messageMatches = false;
				if (exception != null)
				{
					if (exception.TargetSite != null)
						targetSiteMatches = exception.TargetSite.ToString().Contains(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(26376));
					sourceMatches = exception.Source == Source;
					messageMatches = MatchesMessageFormat(exception.Message);
				}

				// Non-short-circuit & keeps every flag computed so the log line below reports all
				// four results.
				bool suppress = isArgumentException & targetSiteMatches & sourceMatches & messageMatches;
				TraceLog.WriteInfo(string.Format(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(26438), isArgumentException, targetSiteMatches, sourceMatches, messageMatches, suppress));
				return suppress;
			}

			/// <summary>
			/// Words containing '{' act as wildcards and other words must match exactly. For
			/// example, format "Value {0} is bad" matches "Value 5 is bad" (4 words each) but not
			/// "Value 5 is very bad" (5 words).
			/// </summary>
			private bool MatchesMessageFormat(string message)
			{
				string[] formatWords = GetMessageFormat().Split(' ');
				string[] messageWords = message.Split(' ');
				if (formatWords.Length != messageWords.Length)
					return false;
				for (int i = 0; i < formatWords.Length; i++)
				{
					if (!formatWords[i].Contains('{') && formatWords[i] != messageWords[i])
						return false;
				}

				return true;
			}

			public bool ShouldTrackMessages(Control control)
			{
				return false;
			}

			/// <summary>
			/// Any exception from the reflective call yields an empty string instead of escaping
			/// from the handler.
			/// </summary>
			private string GetMessageFormat()
			{
				try
				{
					return Accessor.Invoke<string>(typeof(Environment), ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(26556), ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(26594));
				}
				catch
				{
					return string.Empty;
				}
			}

			string Source
			{
				get
				{
					return source;
				}

				set
				{
					source = value;
				}
			}
		}
	}
}
