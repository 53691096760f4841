using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataEditor.XtraGrid.Views.Grid
{
	public class DataEditorGridView : CheckColumnGridView
	{
		public event GridMenuItemClickEventHandler GridMenuItemClick;

		protected override string ViewName
		{
			get { return "DataEditorGridView"; }
		}

		public bool EnableBestFitColumns { get; set; }

		public void ColumnsCustomization()
		{
			ColumnsCustomization(System.Drawing.Point.Empty);
		}

		protected override BaseCheckController CreateCheckController(GridColumn column)
		{
			return new HeaderCheckController(column);
		}

		protected virtual void OnCheckControllerToggle(BaseCheckController activeCheck)
		{
			bool isChecked = activeCheck.State != CheckState.Checked;
			OnBeforeGroupCheckToggle(activeCheck.Column, isChecked);
			for (int rowHandle = 0; rowHandle < RowCount; rowHandle++)
				SetCellCheckState(activeCheck.Column, rowHandle, isChecked ? CheckState.Checked : CheckState.Unchecked, null);
			UpdateCheckStates(activeCheck.Column);
			OnGroupCheckToggled(activeCheck.Column, isChecked);
		}

		protected virtual void SetCellCheckState(GridColumn column, int rowHandle, CheckState state, CheckEdit checkEdit)
		{
			SetRowCellValue(rowHandle, column, state == CheckState.Checked);
		}

		protected virtual BaseGridController CreateDataController()
		{
			return DataController;
		}

		protected virtual bool DoShowGridMenu(GridMenuEventArgs e)
		{
			if (e.Menu == null)
				return false;
			foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
			{
				DevExpress.Utils.Menu.DXMenuItem menuItem = item;
				item.Click += (sender, args) => GridMenuItemClick?.Invoke(this, new GridMenuItemClickEventArgs(menuItem));
			}
			return true;
		}

		protected override void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
		{
			base.RaisePopupMenuShowing(e);
			var args = new GridMenuEventArgs(e);
			if (DoShowGridMenu(args))
				e.Menu = args.Menu;
		}

		protected override void RaiseRowCellClick(RowCellClickEventArgs e)
		{
			base.RaiseRowCellClick(e);
			if (IsCheckColumn(e.Column) && !e.Column.OptionsColumn.AllowEdit)
			{
				bool isChecked = Equals(GetRowCellValue(e.RowHandle, e.Column), true);
				SetCellCheckState(e.Column, e.RowHandle, isChecked ? CheckState.Unchecked : CheckState.Checked, null);
				UpdateCheckStates(e.Column);
				InvalidateRow(e.RowHandle);
			}
		}

		protected sealed class HeaderCheckController : BaseCheckController
		{
			public HeaderCheckController(GridColumn column) : base(column)
			{
			}

			public override void Toggle()
			{
				((DataEditorGridView)view).OnCheckControllerToggle(this);
			}
		}
	}
}
