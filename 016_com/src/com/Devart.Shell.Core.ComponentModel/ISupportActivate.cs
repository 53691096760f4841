/*
 * Contract for objects that are told when they are activated and when they are deactivated.
 */
namespace Devart.Shell.Core.ComponentModel
{
	public interface ISupportActivate
	{
		void OnActivate();

		void OnDeactivate();
	}
}
