using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.Shell.UI.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.Shell.Controls
{
	public class CustomGridViewInfo : DGridViewInfo
	{
		public CustomGridViewInfo(CustomGridView gridView) : base(gridView)
		{
		}

		public BaseEditViewInfo GetFocusedEditViewInfo()
		{
			CustomGridView view = (CustomGridView) View;
			if (view.FocusedColumn == null || !view.IsValidRowHandle(view.FocusedRowHandle))
			{
				return null;
			}
			GridCellInfo cell = new GridCellInfo
			{
				ColumnInfo = new GridColumnInfoArgs(view.FocusedColumn),
				RowInfo = new GridDataRowInfo(this, view.FocusedRowHandle, 0)
			};
			CreateCellEditViewInfo(cell, true);
			return cell.ViewInfo;
		}
	}
}
