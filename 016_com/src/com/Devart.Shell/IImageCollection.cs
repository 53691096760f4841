using System.Drawing;

namespace Devart.Shell
{
	public interface IImageCollection
	{
		int Count { get; }

		Image this[int index] { get; }
	}
}
