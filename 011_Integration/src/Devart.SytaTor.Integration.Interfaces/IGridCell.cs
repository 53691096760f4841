namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IGridCell
	{
		int ColumnIndex { get; }

		long RowIndex { get; }

		object GetValue();
	}
}
