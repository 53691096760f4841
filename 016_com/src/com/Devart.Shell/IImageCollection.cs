namespace Devart.Shell
{
	public interface IImageCollection
	{
		int Count { get; }

		System.Drawing.Image this[int index] { get; }
	}
}
