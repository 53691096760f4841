/*
 * A painter that draws an error image, a possible-data-loss image, or nothing in place of the
 * check glyph for comparison objects that cannot take part normally. All other objects get the
 * standard check.
 */
using System.Windows.Forms;
using Devart.SytaTor.Compare.Wizards;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class IncludeInScriptRepositoryItemPainter : ErrorImageCheckEditPainter
	{
		protected override void DrawCheck(ControlGraphicsInfoArgs info)
		{
			ComparisonInfoObject comparisonInfoObject = ((CheckEditViewInfo)info.ViewInfo).EditValue as ComparisonInfoObject;
			// The first branch covers objects with no records for which the data-comparison
			// include edit is enabled. Here only an error image can be drawn, and without an error
			// message the cell is left empty.
			if (comparisonInfoObject.ComparisonObject != null && !comparisonInfoObject.ComparisonObject.HasRecords && DataComparisonRepositoryItemIncludeEdit.EnabledFor(((CheckEditViewInfo)info.ViewInfo).EditValue))
			{
				if (!string.IsNullOrEmpty(comparisonInfoObject.ComparisonObject.ErrorMessage))
				{
					DrawError(CompareRepositoryItemCheckEdit.ErrorImage, info);
				}
			}
			else if (comparisonInfoObject.ComparisonObject != null && !comparisonInfoObject.ComparisonObject.CanIncludeInScript)
			{
				// An error message takes precedence over a validity description. If neither is
				// set, nothing is drawn.
				if (!string.IsNullOrEmpty(comparisonInfoObject.ComparisonObject.ErrorMessage))
				{
					DrawError(CompareRepositoryItemCheckEdit.ErrorImage, info);
				}
				else if (!string.IsNullOrEmpty(comparisonInfoObject.ComparisonObject.ValidityDescription))
				{
					DrawError(DataComparisonRepositoryItemIncludeEdit.PossibleDataLoseImage, info);
				}
			}
			else
			{
				// Objects with a null ComparisonObject also reach this branch and get the normal
				// check.
				base.DrawCheck(info);
			}
		}
	}
}
