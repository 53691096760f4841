namespace Devart.Shell.Controls
{
	using System;
	using DevExpress.XtraGrid.Columns;

	public class GroupCheckToggledEventArgs : EventArgs
	{
		private readonly GridColumn column;
		private readonly bool isChecked;

		public GroupCheckToggledEventArgs(GridColumn column, bool isChecked)
		{
			this.column = column;
			this.isChecked = isChecked;
		}

		public GridColumn Column
		{
			get { return this.column; }
		}

		public bool Checked
		{
			get { return this.isChecked; }
		}
	}
}
