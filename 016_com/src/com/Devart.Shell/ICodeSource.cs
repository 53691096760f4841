namespace Devart.Shell
{
	public interface ICodeSource
	{
		string Moniker { get; set; }
	}
}
