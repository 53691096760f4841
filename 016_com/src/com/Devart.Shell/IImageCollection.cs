namespace Devart.Shell
{
	public interface IImageCollection
	{
		int Count { get; }
	}
}
