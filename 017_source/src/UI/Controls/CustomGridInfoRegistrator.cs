using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using Devart.Shell.UI.XtraGrid.Registrator;

namespace Devart.Shell.Controls
{
	public class CustomGridInfoRegistrator : DGridInfoRegistrator
	{
		public override string ViewName => "CustomGridView";

		public override BaseView CreateView(GridControl grid)
		{
			return new CustomGridView { GridControl = grid };
		}

		public override BaseViewInfo CreateViewInfo(BaseView view)
		{
			return new CustomGridViewInfo((CustomGridView) view);
		}
	}
}
