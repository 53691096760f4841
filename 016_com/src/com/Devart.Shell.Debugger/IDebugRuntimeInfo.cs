/*
 * Mutable state at a debug stop: the break reason, the stack and interpreter depths, and the
 * program info.
 */
namespace Devart.Shell.Debugger
{
	public interface IDebugRuntimeInfo
	{
		BreakReason Reason
		{
			get;
			set;
		}

		int StackDepth
		{
			get;
			set;
		}

		int InterpreterDepth
		{
			get;
			set;
		}

		ProgramInfo ProgramInfo
		{
			get;
			set;
		}
	}
}
