/*
 * Answers every query of the error-handling interface with false or null, so no message is
 * tracked, suppressed, shown or treated as fatal here, and no custom text or product info is
 * offered. Its only added behaviour is extra text in the error report.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Devart.Shell;
using Devart.SytaTor;

namespace ErrorReporting
{
	/// <summary>
	/// Error handler and exception adapter.
	/// </summary>
	sealed class DefaultErrorHandler : IErrorHandler
	{
		public bool ShouldTrackMessages(Control control)
		{
			return false;
		}

		public bool ShouldSuppressException(object exception, Exception innerException)
		{
			return false;
		}

		public bool IsMessageException(object exception, Exception innerException)
		{
			return false;
		}

		public bool ShouldShowMessageException(object exception, Exception innerException)
		{
			return false;
		}

		public string GetCustomMessage(Exception exception)
		{
			return null;
		}

		public bool IsFatalException(object exception, Exception innerException)
		{
			return false;
		}

		#region GetProductInfo
		public IProductInfo GetProductInfo(object exception, Exception innerException)
		{
			return null;
		}
		#endregion

		#region AddErrorReportText
		public void AddErrorReportText(ErrorReportInfoType reportInfoType, System.Text.StringBuilder errorReportText,  object exception, IProductInfo productInfo, ErrorReportData data)
		{
			// Only the Settings section gets extra lines: connection details appended to the
			// caller's builder. Other sections are left unchanged.
			if (reportInfoType == ErrorReportInfoType.Settings)
				SytaTorUtils.GenerateConnectionsInfo(errorReportText);			
		}
		#endregion

	}
}
