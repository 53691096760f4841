using System;
using Devart.Shell;

namespace Devart.SytaTor.Integration
{
	static class ErrorReportHelper
	{
		public static void ProcessErrorReport(Exception exception, Log trace, object sender)
		{
			trace.TraceException(exception);
			ServiceManager.HandleException(sender, exception);
		}
	}
}
