namespace Devart.Shell
{
	public interface IDocument
	{
		string Moniker { get; }

		string Name { get; }
	}
}
