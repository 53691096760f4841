/*
 * A check-box repository item for comparison results, registered with CheckEditEx as the editor,
 * CompareResultCheckEditViewInfo for layout and CompareResultCheckEditPainter for drawing. Its
 * check state is derived from the record selection that a CheckResultObject's info holds for its
 * object type, so the box reflects included and excluded records.
 */
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.Shell.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class CompareResultCheckEdit : RepositoryItemCheckEdit
	{
		public static EditorClassInfo CompareResultEditorClassInfo = new EditorClassInfo("RepositoryItemCompareResultEdit", typeof(CheckEditEx), typeof(CompareResultCheckEdit), typeof(CompareResultCheckEditViewInfo), new CompareResultCheckEditPainter(), false);

		protected override EditorClassInfo EditorClassInfo => CompareResultEditorClassInfo;

		public override string EditorTypeName => "CompareResultCheckEdit";

		/// <summary>
		/// The glyph sits at the near edge and the caption is cleared.
		/// </summary>
		public CompareResultCheckEdit()
		{
			base.GlyphAlignment = HorzAlignment.Near;
			base.Caption = string.Empty;
		}

		/// <summary>
		/// Selection null or IncludedCount zero gives Unchecked, AllIncluded gives Checked,
		/// AllExcluded gives Unchecked; when neither flag holds despite a nonzero count, the result
		/// is Indeterminate.
		/// </summary>
		protected override CheckState GetStateByValue(object value, bool chequed)
		{
			CheckResultObject checkResultObject = value as CheckResultObject;
			if (checkResultObject == null)
			{
				// Null and non-CheckResultObject values always show as unchecked.
				return CheckState.Unchecked;
			}
			SyncRecordsStorage recordsSelection = checkResultObject.GetInfo().GetRecordsSelection(checkResultObject.ObjType);
			if (recordsSelection == null || recordsSelection.IncludedCount == 0L)
			{
				return CheckState.Unchecked;
			}
			if (recordsSelection.AllIncluded)
			{
				return CheckState.Checked;
			}
			if (recordsSelection.AllExcluded)
			{
				return CheckState.Unchecked;
			}
			return CheckState.Indeterminate;
		}
	}
}
