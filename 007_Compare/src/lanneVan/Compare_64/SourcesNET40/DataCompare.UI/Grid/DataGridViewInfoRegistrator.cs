/*
 * Registers the grid view kind named "BaseCompareGridView" so that it gets a CompareGridViewInfo;
 * the cast requires the view to be a CheckColumnGridView.
 */
using Devart.Shell.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace Devart.SytaTor.Compare
{
    public class DataGridViewInfoRegistrator: Devart.SytaTor.DataEditor.XtraGrid.Registrator.DataEditorGridInfoRegistrator
	{
		public override string ViewName
		{
			get
			{
				return "BaseCompareGridView";
			}
		}

		public override BaseViewInfo CreateViewInfo(BaseView view)
		{
			return new CompareGridViewInfo((CheckColumnGridView)view);
		}
	}
}
