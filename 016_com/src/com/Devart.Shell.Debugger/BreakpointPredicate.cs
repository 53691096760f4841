/*
 * Tests one breakpoint; the callee can also set the breakSearch flag, which is passed by ref.
 */
namespace Devart.Shell.Debugger
{
	public delegate bool BreakpointPredicate(IBreakpoint breakpoint, ref bool breakSearch);
}
