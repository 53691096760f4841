/*
 * Registers command handlers by command name and group, either as one ICommandHandler object or as
 * separate invoke and update delegates, and unregisters them by the same name and group pair.
 */
namespace Devart.Shell.Core.Interfaces.Services.Command
{
	public interface ICommandHandlerRegistrator
	{
		void RegisterCommandHandler(string commandName, string commandGroup, ICommandHandler handler);

		void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update);

		void UnregisterCommandHandlers(string commandName, string commandGroup);
	}
}
