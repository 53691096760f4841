using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using Devart.Shell.Controls;
using Devart.SytaTor.DataEditor.XtraGrid.ViewInfo;
using Devart.SytaTor.DataEditor.XtraGrid.Views.Grid;

namespace Devart.SytaTor.DataEditor.XtraGrid.Registrator
{
	public class DataEditorGridInfoRegistrator : CheckColumnGridInfoRegistrator
	{
		public override string ViewName
		{
			get { return "DataEditorGridView"; }
		}

		public override BaseView CreateView(GridControl grid)
		{
			return new DataEditorGridView { GridControl = grid };
		}

		public override BaseViewInfo CreateViewInfo(BaseView view)
		{
			return new DataEditorGridViewInfo((CheckColumnGridView)view);
		}
	}
}
