/*
 * A check editor bound to a ComparisonInfoObject. It reads its state from that object and writes
 * it to the object's ComparisonObject.IncludeInScript. When the comparison object cannot be
 * included in the script, the box becomes read-only and always reports Unchecked. Writes are then
 * ignored.
 */
using System.Windows.Forms;
using Devart.SytaTor.Compare.Wizards;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class IncludeInScriptCheckEdit : CheckEdit
	{
		protected override EditorClassInfo EditorClassInfo => CompareRepositoryItemCheckEdit.IncludeInScriptEditorClassInfo;

		public override object EditValue
		{
			set
			{
				base.EditValue = value;
				if (value is ComparisonInfoObject comparisonInfoObject)
				{
					base.Properties.ReadOnly = !CompareRepositoryItemCheckEdit.CheckCanInclude(comparisonInfoObject.ComparisonObject);
				}
			}
		}

		public override CheckState CheckState
		{
			get
			{
				if (!(base.EditValue is ComparisonInfoObject comparisonInfoObject))
				{
					// For any other value type the editor acts as a plain CheckEdit.
					return base.CheckState;
				}
				if (comparisonInfoObject.ComparisonObject != null && !comparisonInfoObject.ComparisonObject.CanIncludeInScript)
				{
					return CheckState.Unchecked;
				}
				return comparisonInfoObject.CheckState;
			}
			set
			{
				if (!(base.EditValue is ComparisonInfoObject comparisonInfoObject))
				{
					base.CheckState = value;
				}
				else if (comparisonInfoObject.ComparisonObject.CanIncludeInScript)
				{
					// Any state other than Checked, including Indeterminate, sets IncludeInScript
					// to false.
					comparisonInfoObject.ComparisonObject.IncludeInScript = value == CheckState.Checked;
					base.ViewInfo.RefreshDisplayText = true;
					base.ViewInfo.UpdateEditValue();
					OnEditValueChanged();
				}
			}
		}
	}
}
