/*
 * Pairs a BeginUpdate call with a later EndUpdate call.
 */
namespace Devart.Shell.Core.Interfaces
{
	public interface IUpdatable
	{
		void BeginUpdate();

		void EndUpdate();
	}
}
