namespace Devart.Shell
{
	public interface IImageCollection
	{
	}
}
