using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IGridColumns
	{
		event EventHandler ColumnsReordered;

		IList<IGridColumn> Columns { get; }

		bool HasNonScrollableColumns { get; }

		int GetColumnIndex(int column);
	}
}
