/*
 * A DevExpress check-box repository item that registers its own EditorClassInfo, which binds the
 * IncludeInScriptCheckEdit editor, this item, the standard CheckEditViewInfo and an
 * IncludeInScriptRepositoryItemPainter together. When the bound value is a ComparisonInfoObject,
 * that object supplies its own check state instead of the base value-to-state mapping.
 */
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Resources;
using Devart.Shell;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.UI.CustomControls
{
	internal class CompareRepositoryItemCheckEdit : RepositoryItemCheckEdit
	{
		internal static readonly System.Drawing.Image ErrorImage = ServiceManager.Images.GetImage(ExportImages.TableViewError);

		public static readonly EditorClassInfo IncludeInScriptEditorClassInfo = new EditorClassInfo("RepositoryItemIncludeInScriptEdit", typeof(IncludeInScriptCheckEdit), typeof(CompareRepositoryItemCheckEdit), typeof(CheckEditViewInfo), new IncludeInScriptRepositoryItemPainter(), false);

		protected override EditorClassInfo EditorClassInfo => IncludeInScriptEditorClassInfo;

		/// <summary>
		/// True only for a DataComparisonObject whose ErrorMessage is null or empty; null and any
		/// other type give false.
		/// </summary>
		public static bool CheckCanInclude(object value)
		{
			DataComparisonObject dataComparisonObject = value as DataComparisonObject;
			if (dataComparisonObject == null)
			{
				return false;
			}
			return string.IsNullOrEmpty(dataComparisonObject.ErrorMessage);
		}

		/// <summary>
		/// Any value that is not a ComparisonInfoObject, including null, goes through the base
		/// RepositoryItemCheckEdit mapping with the same arguments.
		/// </summary>
		protected override CheckState GetStateByValue(object value, bool chequed)
		{
			ComparisonInfoObject comparisonInfoObject = value as ComparisonInfoObject;
			if (comparisonInfoObject != null)
			{
				return comparisonInfoObject.CheckState;
			}
			return base.GetStateByValue(value, chequed);
		}
	}
}
