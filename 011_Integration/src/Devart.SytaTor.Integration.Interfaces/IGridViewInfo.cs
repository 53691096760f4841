using System.Drawing;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IGridViewInfo
	{
		int HeaderHeight { get; }

		Rectangle ScrollableArea { get; }

		Font GetCellFont(long rowIndex, object gridColumn);
	}
}
