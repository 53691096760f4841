/*
 * Copies a block's position and size, read by member name from an untyped object, into typed
 * properties so callers never touch that object again; vertical values are long and horizontal
 * ones int.
 */
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal sealed class BlockOfCells : IBlockOfCells
    {
        public BlockOfCells(object block)
        {
            X = block.Get<int>("X");
            Y = block.Get<long>("Y");
            Right = block.Get<int>("Right");
            Bottom = block.Get<long>("Bottom");
            Width = block.Get<int>("Width");
            Height = block.Get<long>("Height");
        }

        public int X { get; private set; }
        public long Y { get; private set; }
        public int Right { get; private set; }
        public long Bottom { get; private set; }
        public long Height { get; private set; }
        public int Width { get; private set; }
        /// <summary>
        /// Either coordinate being -1 marks the block empty; for example X = -1 with Y = 5 is still
        /// empty.
        /// </summary>
        public bool IsEmpty => X == -1 || Y == -1;
    }
}
