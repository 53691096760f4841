/*
 * Leaves general exception handling, classification and custom messages to other handlers by
 * returning false or null. It treats only exceptions whose base exception is a
 * MutexBlockedException as fatal. For error reports, it adds connection details only to the
 * connection-strings-and-logins section.
 */
using System;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.CommonServices;
using Devart.Shell;

namespace ErrorHandling
{
	sealed class ErrorHandler : IErrorHandler
	{
		public ErrorHandler()
		{
			Core.Hooks.Hooks2.Touch();
		}

		#region Methods

		public bool HandleException(object sender, Exception e)
		{
			return false;
		}

		public bool IsMessageException(object sender, Exception e)
		{
			return false;
		}

		public bool ShouldShowMessageException(object sender, Exception e)
		{
			return false;
		}

		public string GetCustomMessage(Exception ex)
		{
			return null;
		}

		public bool IsFatalException(object sender, Exception e)
		{
			// GetBaseException unwraps nested inner exceptions, so a wrapped MutexBlockedException
			// still counts as fatal.
			return e.GetBaseException() is MutexBlockedException;
		}

		public void AddErrorReportText(ErrorReportInfoType infoType, StringBuilder builder, object module, IProductInfo product, ErrorReportData data)
		{
			if (infoType == ErrorReportInfoType.ConnectionStringsAndLoginsInfo)
				SytaTorUtils.GenerateConnectionsInfo(builder);
		}
		#endregion

	}
}
