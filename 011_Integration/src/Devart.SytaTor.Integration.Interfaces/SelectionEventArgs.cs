using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public class SelectionEventArgs : EventArgs
	{
		public SelectionEventArgs(long selectedCellsCount)
		{
			SelectedCellsCount = selectedCellsCount;
		}

		public long SelectedCellsCount { get; }
	}
}
