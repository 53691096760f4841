/*
 * Document that reports whether it can be debugged and receives batch results from an IDbCommand
 * run.
 */
using System.Data;

namespace Devart.Shell.Debugger
{
	public interface IDebugDocument : IDocument
	{
		bool CanLaunchDebug
		{
			get;
		}

		bool Debuggable
		{
			get;
		}

		void ProcessBatchExecutionResults(IDbCommand command, int recordsAffected, IDataReader newResultSet);
	}
}
