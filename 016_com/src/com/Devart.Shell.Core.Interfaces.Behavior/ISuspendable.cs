/*
 * Object that can be suspended and resumed and reports its IsSuspended state.
 */
namespace Devart.Shell.Core.Interfaces.Behavior
{
	public interface ISuspendable
	{
		bool IsSuspended
		{
			get;
		}

		void Suspend();

		void Resume();
	}
}
