using System.Collections.Generic;
using System.Drawing;
using Devart.Shell.Debugger;
using Devart.SytaTor.Integration;

namespace Devart.SytaTor.Debugger
{
	public static class BreakpointManagerExtensions
	{
		public static IList<IBreakpoint> GetBreakpoints(this IBreakpointManager manager, string moniker)
		{
			return manager.GetBreakpoints((IBreakpoint breakpoint, ref bool breakSearch) => breakpoint.GetDocumentMoniker() == moniker);
		}

		public static IList<IBreakpoint> GetBreakpoints(this IBreakpointManager manager, string moniker, int row)
		{
			return manager.GetBreakpoints((IBreakpoint breakpoint, ref bool breakSearch) => breakpoint.GetDocumentMoniker() == moniker && breakpoint.GetSpan().Y == row);
		}

		public static IList<IBreakpoint> GetBreakpoints(this IBreakpointManager manager, string moniker, Point location)
		{
			return manager.GetBreakpoints((IBreakpoint breakpoint, ref bool breakSearch) => breakpoint.GetDocumentMoniker() == moniker && breakpoint.GetSpan().Location == location);
		}

		public static IBreakpoint AddBreakpoint(this IBreakpointManager manager, AddInDocument document, Rectangle span)
		{
			return manager.AddBreakpoint(new BreakpointLocation(document.DocumentFactoryId, document.Moniker, span, span), BreakpointKind.General, BreakpointStatus.Pending);
		}

		public static void RemoveBreakpoint(this IBreakpointManager manager, IBreakpoint removed)
		{
			manager.RemoveBreakpoints((IBreakpoint breakpoint, ref bool breakSearch) => breakSearch = breakpoint == removed);
		}

		public static Rectangle GetSpan(this IBreakpoint breakpoint)
		{
			return breakpoint.Location.EditorSpan;
		}

		public static string GetDocumentMoniker(this IBreakpoint breakpoint)
		{
			return breakpoint.Location.DocumentMoniker;
		}
	}
}
