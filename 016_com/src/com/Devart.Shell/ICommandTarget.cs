namespace Devart.Shell
{
	public interface ICommandTarget
	{
		CommandStatus UpdateCommand(ICommand command, object instance);

		CommandStatus InvokeCommand(ICommand command, object instance);
	}
}
