/*
 * Changes best-fit column sizing so that columns listed in the check grid view's CheckColumns are
 * wider than the base result.
 */
namespace Devart.Shell.Controls
{
	using Devart.Shell.Common.Utils;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Drawing;
	using DevExpress.XtraGrid.Registrator;
	using DevExpress.XtraGrid.Templates;
	using DevExpress.XtraGrid.ViewInfo;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Base.ViewInfo;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraPrinting.Native;

	public class CheckColumnGridViewInfo : CustomGridViewInfo
	{
		public CheckColumnGridViewInfo(CheckColumnGridView gridView) : base(gridView)
		{
		}

		public override int CalcColumnBestWidth(GridColumn column)
		{
			int width = base.CalcColumnBestWidth(column);
			// Only check columns get the extra 15, scaled by WinUtils.Scale. For example, a base
			// best width of 80 becomes 80 plus the scaled 15.
			if (((CheckColumnGridView) this.View).CheckColumns.ContainsKey(column))
			{
				width += WinUtils.Scale(15);
			}
			return width;
		}
	}
}
