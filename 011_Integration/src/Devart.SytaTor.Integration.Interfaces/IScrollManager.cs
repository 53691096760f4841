namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IScrollManager
	{
		int GridLineWidth { get; }

		bool HasVertialScroll { get; }

		int FirstColumnIndex { get; }

		int LastColumnIndex { get; }

		long FirstRowIndex { get; }

		long LastRowIndex { get; }

		int CellHeight { get; }

		uint FirstScrollableRowIndex { get; }

		int FirstScrollableColumnIndex { get; }

		int FirstColumnPos { get; }

		int FirstRowPos { get; }

		long RowsNumber { get; }

		void EnsureCellIsVisible(long rowIndex, int colIndex);
	}
}
