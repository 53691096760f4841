/*
 * Session that runs the debugged target: Initialize, then PrepareExecution, which returns a bool,
 * then Execute, and finally Closing and Close with a terminate flag. Its events report cancellable
 * preparation, completed preparation, the moments before and after an expression executes,
 * completed batches, the finish and errors.
 */
using Devart.Shell.Core.Interfaces.Services.Debugger;
using System;
using System.ComponentModel;

namespace Devart.Shell.Debugger
{
	public interface ITargetSession
	{
		void Initialize();

		bool PrepareExecution();

		object GetSessionId();

		void Execute();

		void Closing(bool terminate);

		void Close(bool terminate);

		event EventHandler<CancelEventArgs> PreparingExecution;

		event EventHandler<ExecutionPreparedEventArgs> ExecutionPrepared;

		event EventHandler<ExpressionExecuteEventArgs> ExpressionExecuting;

		event EventHandler<BatchExecutedEventArgs> BatchExecutionCompleted;

		event EventHandler<ExpressionExecuteEventArgs> ExpressionExecuted;

		event EventHandler Finished;

		event EventHandler<DebugErrorEventArgs> Error;
	}
}
