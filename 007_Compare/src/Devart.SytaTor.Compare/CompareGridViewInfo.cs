/*
 * Widens the best-fit width a grid column reports so that columns carrying a Tag have room for a
 * check box beside their content.
 */
using System.Runtime.CompilerServices;

using Devart.Common;
using Devart.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.Compare
{
	internal class CompareGridViewInfo : Devart.SytaTor.DataEditor.XtraGrid.ViewInfo.DataEditorGridViewInfo
	{
		public CompareGridViewInfo(Devart.Shell.Controls.CheckColumnGridView owner) : base(owner)
		{
		}

		public override int CalcColumnBestWidth(GridColumn col)
		{
			int extraSpaceRequiredToEditTheCell = 0;
			// Only tagged columns get the extra scaled 20 pixels. The separator caption and the
			// two fixed field names are excluded, so those columns keep their base best width.
			if (col.Tag != null && col.Caption != "90bdf650-6bb8-425d-9e61-b5f89825b137" && col.FieldName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}" 
				&& col.FieldName!= "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}")
				extraSpaceRequiredToEditTheCell = Devart.Shell.Common.Utils.WinUtils.Scale(20); // space for check box
			return base.CalcColumnBestWidth(col) + extraSpaceRequiredToEditTheCell;
		}
	}
}
