namespace Devart.Shell
{
	public enum CommandLineOutputFormatType
	{
		Console,
		Html
	}
}
