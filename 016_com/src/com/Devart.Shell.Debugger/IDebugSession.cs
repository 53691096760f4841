/*
 * Debug session that is initialized, attached to by an opaque session ID, started, continued with
 * a step kind or broken into, and then detached or closed. Variables are read and written by
 * integer stack depth. Breakpoints can be added, removed and checked for a valid position, and
 * statement hooks mark when statements are prepared and when each one starts and ends executing.
 * Break, Error and StackFramePushed events report back to the caller.
 */
using Devart.Shell.Core.Interfaces.Services.Debugger;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Devart.Shell.Debugger
{
	public interface IDebugSession
	{
		void Initialize();

		void AttachTo(object sessionId);

		void Start();

		void Continue(StepKind stepKind);

		void CauseBreak();

		void Detach();

		void Close(bool terminate);

		DebugVariable GetVariable(string name, int stackDepth);

		IEnumerable<DebugVariable> GetVariables(int stackDepth);

		void SetVariable(DebugVariable variable, int stackDepth, string newValue);

		void AddBreakpoint(IBreakpoint bpoint);

		void RemoveBreakpoint(IBreakpoint bpoint);

		Point ValidateBreakpointPosition(Point position, string documentMoniker);

		void StatementsPrepared(IList<DebugStatementInfo> statements);

		void BeforeStatementExecute(DebugStatementInfo statement);

		void AfterStatementExecute(DebugStatementInfo statement);

		event EventHandler<DebugSessionBreakEventArgs> Break;

		event EventHandler<DebugErrorEventArgs> Error;

		event EventHandler<StackFramePushedEventArgs> StackFramePushed;
	}
}
