using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using Devart.Shell.Controls;
using Devart.SytaTor.DataEditor.XtraGrid.Registrator;

namespace Devart.SytaTor.DataEditor.XtraGrid
{
	public class DataEditorGridControl : CustomGridControl
	{
		public virtual ILobData CurrentLobValue
		{
			get
			{
				ColumnView view = MainView as ColumnView;
				return view != null && view.FocusedColumn != null ? GetLobData(view.FocusedColumn) : null;
			}
		}

		protected virtual ILobData GetLobData(GridColumn column)
		{
			object value = column.View.GetRowCellValue(column.View.FocusedRowHandle, column);
			Lob lob = (Lob)CreateLob(value is byte[]);
			lob.Value = value;
			return lob;
		}

		protected virtual ILobData CreateLob(bool isBin)
		{
			return new Lob { IsTextStream = !isBin };
		}

		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new DataEditorGridInfoRegistrator());
		}
	}
}
