/*
 * Shell-level debugger service. It reports the current Status and DebugContext, starts a run from
 * a DebugTarget, continues, breaks, runs to a cursor point in a debug document, terminates or
 * restarts, and looks up IDebuggerInfo by debugger ID. Variables are read and written for an
 * IStackFrame, and breakpoint positions are checked per document moniker. Its events cover
 * starting, starting up, resuming, breaks, pushed frames, variable changes and termination;
 * Terminating uses DebugCancelEventArgs, and TerminateDebug takes an askUser flag and returns a
 * bool.
 */
using Devart.Shell.Core.Interfaces.Services.Debugger;
using Devart.Shell.Debugger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.Shell.Debugger
{
	[Guid("C7B76517-6978-4A0B-8D38-57B7F7223EDB")]
	public interface IDebuggerService : IService
	{
		DebugStatus Status
		{
			get;
		}

		IDebugContext DebugContext
		{
			get;
		}

		bool IsDocumentDebugging(string moniker);

		void StartDebug(DebugTarget debugTarget);

		void Continue(StepKind stepKind);

		void CauseBreak();

		void RunToCursor(IDebugDocument document, Point cursorPosition);

		bool TerminateDebug(bool askUser);

		void Restart();

		IDebuggerInfo GetDebuggerInfo(Guid debuggerId);

		DebugVariable GetVariable(string name, IStackFrame frame);

		IEnumerable<DebugVariable> GetVariables(IStackFrame frame);

		void SetVariable(DebugVariable variable, IStackFrame frame, string newValue);

		Point ValidateBreakpointPosition(Point position, string documentMoniker);

		event EventHandler<DebugStartingEventArgs> Starting;

		event EventHandler<DebugEventArgs> Started;

		event EventHandler<DebugEventArgs> Resuming;

		event EventHandler<DebugBreakEventArgs> Break;

		event EventHandler<StackFramePushedEventArgs> StackFramePushed;

		event EventHandler<EventArgs<DebugVariable>> VariableChanged;

		event EventHandler<DebugCancelEventArgs> Terminating;

		event EventHandler BeforeTerminate;

		event EventHandler AfterTerminate;
	}
}
