using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface ISelectionManager
	{
		event EventHandler<SelectionEventArgs> SelectionChanging;

		event EventHandler SelectionChanged;

		int CurrentColumn { get; }

		long CurrentRow { get; }

		IBlockOfCells[] Blocks { get; }

		IGridCell[] Cells { get; }

		void Clear();

		void SetCurrentCell(long rowIndex, int columnIndex);
	}
}
