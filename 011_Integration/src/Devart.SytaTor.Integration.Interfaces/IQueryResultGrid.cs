using System;
using System.Windows.Forms;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IQueryResultGrid : IDisposable
	{
		Control GridControl { get; }

		bool IsDisposed { get; }

		int BottomPadding { get; set; }

		event EventHandler BottomPaddingChanged;

		IGridKeyboard Keyboard { get; }

		IScrollManager ScrollManager { get; }

		IGridStorage GridStorage { get; }

		IGridViewInfo GridViewInfo { get; }

		IGridColumns Columns { get; }

		ISelectionManager Selection { get; }

		bool WithHeader { get; }

		string GetFocusedCellText();
	}
}
