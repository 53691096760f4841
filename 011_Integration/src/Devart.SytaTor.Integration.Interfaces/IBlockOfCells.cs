namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IBlockOfCells
	{
		int X { get; }

		long Y { get; }

		int Right { get; }

		long Bottom { get; }

		long Height { get; }

		int Width { get; }

		bool IsEmpty { get; }
	}
}
