/*
 * Service that keeps the set of breakpoints. It adds a breakpoint from a location, kind and
 * status, removes or lists breakpoints chosen by a BreakpointPredicate, passes breakpoints to an
 * action, and counts them per kind. It raises events when breakpoints are added or removed and
 * when a breakpoint's status, enabled flag or location changes.
 */
using System;
using Devart.Shell.Core.Interfaces.Services.Debugger;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Devart.Shell.Debugger
{
	[Guid("661CE5B0-2DAD-4EBF-B060-C08542ECAF7E")]
	public interface IBreakpointManager : IService
	{
		IBreakpoint AddBreakpoint(BreakpointLocation location, BreakpointKind kind, BreakpointStatus status);

		void RemoveBreakpoints(BreakpointPredicate predicate);

		void ProcessBreakpoints(Action<IBreakpoint> action);

		IList<IBreakpoint> GetBreakpoints(BreakpointPredicate predicate);

		int GetBreakpointsCount(BreakpointKind kind);

		event EventHandler<EventArgs<IBreakpoint>> BreakpointAdded;

		event EventHandler<EventArgs<IBreakpoint>> BreakpointRemoved;

		event EventHandler<ObjectChangedEventArgs<IBreakpoint, BreakpointStatus>> StatusChanged;

		event EventHandler<ObjectChangedEventArgs<IBreakpoint, bool>> EnabledChanged;

		event EventHandler<ObjectChangedEventArgs<IBreakpoint, BreakpointLocation>> LocationChanged;
	}
}
