using System.Data;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IGridStorage
	{
		bool IsValid { get; }

		long RowsCount { get; }

		long TotalNumberOfRows { get; }

		DataTable SchemaTable { get; }

		string GetCellDataAsString(long rowIndex, int colIndex);

		object GetCellData(long rowPosition, int columnPosition);
	}
}
