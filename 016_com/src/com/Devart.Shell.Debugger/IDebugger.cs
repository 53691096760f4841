/*
 * Debugger contract that is started with an IDebugContext and stopped with or without termination.
 * Between those calls it continues by step kind, breaks, and reads or writes variables for an
 * IStackFrame, whereas IDebugSession takes an integer depth. Its events announce starting,
 * started, execution done, finish, breaks, errors and pushed frames; PreparingExecution carries
 * CancelEventArgs, so handlers receive a Cancel flag.
 */
using Devart.Shell.Core.Interfaces.Services.Debugger;
using Devart.Shell.Debugger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace Devart.Shell.Debugger
{
	public interface IDebugger
	{
		void Start(IDebugContext context);

		void Stop(bool terminate);

		void Continue(StepKind stepKind);

		void CauseBreak();

		DebugVariable GetVariable(string name, IStackFrame frame);

		IEnumerable<DebugVariable> GetVariables(IStackFrame frame);

		void SetVariable(DebugVariable variable, IStackFrame frame, string newValue);

		Point ValidateBreakpointPosition(Point position, string documentMoniker);

		event EventHandler Starting;

		event EventHandler Started;

		event EventHandler ExecutionDone;

		event EventHandler Finished;

		event EventHandler<CancelEventArgs> PreparingExecution;

		event EventHandler<BatchExecutedEventArgs> BatchExecutionCompleted;

		event EventHandler<DebugBreakEventArgs> Break;

		event EventHandler<DebugErrorEventArgs> Error;

		event EventHandler<StackFramePushedEventArgs> StackFramePushed;
	}
}
