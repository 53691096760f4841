namespace Devart.Shell
{
	public interface IFilterCommands
	{
		void AddCommandsFilter(ICommandTarget filter);
	}
}
