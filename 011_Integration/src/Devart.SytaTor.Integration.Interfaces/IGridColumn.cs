using System.Windows.Forms;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IGridColumn
	{
		int ColumnType { get; }

		bool IsTextColumn { get; }

		object ColumnNative { get; }

		TextFormatFlags TextFormat { get; }

		int ColumnIndex { get; }

		int WidthInPixels { get; }
	}
}
