namespace Devart.Shell
{
	public interface ICommandLineService
	{
		object GetCommandLineProvider(string name);
	}
}
