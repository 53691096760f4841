namespace Devart.Shell.Integration.Interfaces
{
	public interface ICommandsIntegration
	{
		void Add(string commandName, string commandGroup, string category, string text, string toolTip, int imageId, CommandBehaviour behaviour = CommandBehaviour.Default);

		bool Contains(string commandName, string commandGroup);

		void AddGroup(string commandGroup);

		bool ContainsGroup(string commandGroup);
	}
}
