/*
 * Read-only event data for one changed check cell: its column, row handle, row index and new check
 * state, all set in the constructor.
 */
namespace Devart.Shell.Controls
{
	using System;
	using System.Windows.Forms;
	using DevExpress.XtraGrid.Columns;

	public class CheckChangedEventArgs : EventArgs
	{
		private readonly GridColumn column;
		private readonly CheckState checkState;
		private readonly int handle;
		private readonly int index;

		public CheckChangedEventArgs(GridColumn column, int rowHandle, int rowIndex, CheckState checkState)
		{
			this.column = column;
			this.index = rowIndex;
			this.checkState = checkState;
			this.handle = rowHandle;
		}

		public GridColumn Column
		{
			get { return this.column; }
		}

		public CheckState CheckState
		{
			get { return this.checkState; }
		}

		public int RowHandle
		{
			get { return this.handle; }
		}

		public int RowIndex
		{
			get { return this.index; }
		}
	}
}
