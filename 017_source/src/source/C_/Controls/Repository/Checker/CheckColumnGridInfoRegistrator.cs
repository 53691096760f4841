/*
 * Registers the custom grid view under the name CheckColumnGridView and gives it a
 * CheckColumnGridViewInfo for layout. CreateViewInfo casts its argument, so the view must be a
 * CheckColumnGridView.
 */
namespace Devart.Shell.Controls
{
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Customization;
	using DevExpress.XtraGrid.ExpressionEditor;
	using DevExpress.XtraGrid.Registrator;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Base.ViewInfo;

	public class CheckColumnGridInfoRegistrator : CustomGridInfoRegistrator
	{
		public override string ViewName
		{
			get { return "CheckColumnGridView"; }
		}

		public override BaseViewInfo CreateViewInfo(BaseView view)
		{
			return new CheckColumnGridViewInfo((CheckColumnGridView) view);
		}
	}
}
