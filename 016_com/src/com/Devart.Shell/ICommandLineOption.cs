namespace Devart.Shell
{
	public interface ICommandLineOption
	{
		string Name { get; }

		string Value { get; }
	}
}
