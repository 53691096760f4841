using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	public static class CommandServiceExtensions
	{
		public static void AddCommand(this ICommandService commands, string commandName, string commandGroup, string category, string text, string toolTip, int imageId, CommandBehaviour behaviour = CommandBehaviour.Default)
		{
			((ICommandsIntegration)commands).Add(commandName, commandGroup, category, text, toolTip, imageId, behaviour);
		}
	}
}
