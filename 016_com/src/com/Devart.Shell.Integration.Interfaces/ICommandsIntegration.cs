namespace Devart.Shell.Integration.Interfaces
{
	public interface ICommandsIntegration
	{
		void Add(string commandName, string commandGroup, string category, string text, string toolTip, int imageId, CommandBehaviour behaviour = CommandBehaviour.Default);
	}
}
