/*
 * Declares command handling both as a delegate and as an interface; each takes the command, a
 * CommandStatus passed by ref that the callee may change, and an instance object.
 */
namespace Devart.Shell.Core.Interfaces.Services.Command
{
	public delegate void CommandHandler(ICommand command, ref CommandStatus status, object instance);

	public interface ICommandHandler
	{
		void Invoke(ICommand command, ref CommandStatus status, object instance);

		void Update(ICommand command, ref CommandStatus status, object instance);
	}
}
