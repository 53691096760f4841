/*
 * A DevExpress check editor for compare results. When its value is a CheckResultObject, the box
 * becomes read-only if the item's info cannot be included. Checking or unchecking marks all
 * records of the item's selection storage as included or excluded, and the box does not keep the
 * state itself. A Space key-up sets keyPressing, which Toggle clears. Toggle also flips the box on
 * a click near its left edge.
 */
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class CheckEditEx : CheckEdit
	{
		/// <summary>
		/// Set on every key-up: true only when the released key was Space, and cleared again in
		/// Toggle.
		/// </summary>
		private bool keyPressing;

		protected override EditorClassInfo EditorClassInfo => CompareResultCheckEdit.CompareResultEditorClassInfo;

		public override object EditValue
		{
			set
			{
				base.EditValue = value;
				if (base.EditValue is CheckResultObject checkResultObject)
				{
					base.Properties.ReadOnly = !CompareRepositoryItemCheckEdit.CheckCanInclude(checkResultObject.Info);
				}
			}
		}

		public override CheckState CheckState
		{
			set
			{
				if (!(base.EditValue is CheckResultObject checkResultObject))
				{
					base.CheckState = value;
					return;
				}
				// The records selection is looked up by the object's ObjType. When it is null,
				// nothing is stored, but the display is still refreshed.
				SyncRecordsStorage recordsSelection = checkResultObject.GetInfo().GetRecordsSelection(checkResultObject.ObjType);
				if (recordsSelection != null)
				{
					// Only Checked and Unchecked change the selection, so an Indeterminate value
					// leaves it as it was.
					if (value == CheckState.Checked)
					{
						recordsSelection.AllIncluded = true;
					}
					else if (value == CheckState.Unchecked)
					{
						recordsSelection.AllExcluded = true;
					}
				}
				// The edit value object itself is unchanged, so the text is refreshed and
				// EditValueChanged is raised by hand to show the new selection.
				base.ViewInfo.RefreshDisplayText = true;
				base.ViewInfo.UpdateEditValue();
				OnEditValueChanged();
			}
		}

		protected override void OnEditorKeyUp(KeyEventArgs e)
		{
			keyPressing = e.KeyCode == Keys.Space;
			base.OnEditorKeyUp(e);
		}

		public override void Toggle()
		{
			if (keyPressing)
			{
				keyPressing = false;
				base.Toggle();
			}
			// The mouse position is hit-tested so that only clicks inside the editor toggle it,
			// and only when they fall within 15 pixels of its left edge, where the glyph sits.
			EditHitInfo editHitInfo = base.ViewInfo.CalcHitInfo(base.ViewInfo.MousePosition);
			if (editHitInfo.IsInEdit && editHitInfo.HitPoint.X < 15)
			{
				base.Toggle();
			}
		}
	}
}
