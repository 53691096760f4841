/*
 * Provides a check-box grid editor for including a comparison pair, made of a repository item, an
 * editor and a painter tied together by the shared Info. For a DataComparisonObject value, the
 * check state is read from IncludeInComparison, and clicking writes back through SetInclude. When
 * the pair has any of the four blocking validity flags, the state is Indeterminate, the editor
 * becomes read-only and the painter draws an error image instead of the box.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using Devart.Shell;
using Devart.Shell.UI;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataComparisonRepositoryItemIncludeEdit : RepositoryItemCheckEdit
	{
		/// <summary>
		/// Registers the editor, item, view info and painter as one editor class; both the
		/// repository item and DataComparisonIncludeCheckEdit return this instance.
		/// </summary>
		public static readonly EditorClassInfo Info = new EditorClassInfo("DataComparisonRepositoryItemIncludeEdit",
		                                                                  typeof(DataComparisonIncludeCheckEdit),
		                                                                  typeof(DataComparisonRepositoryItemIncludeEdit),
		                                                                  typeof(CheckEditViewInfo),
		                                                                  new DataComparisonIncludeCheckEditPainter(), false);
		/// <summary>
		/// Loaded once and shared, including by the columns painter in
		/// DataComparisonRepositoryItemKeys.cs.
		/// </summary>
		internal static readonly Image imgError = ServiceManager.Images.GetImage(21);

		/// <summary>
		/// A DataComparisonObject is tested on its own Validity, and a ColorizationItem on its
		/// comparison's Validity. Any other value, including null, counts as enabled.
		/// </summary>
		public static bool EnabledFor(object val) {
			var dataComparisonObject = val as DataComparisonObject;
			if (dataComparisonObject != null)
				return (dataComparisonObject.Validity & (ValidityType.TablesWithDifferentStructure | ValidityType.DifferentComparisonKeyFormat | ValidityType.IncompatibleColumns | ValidityType.TimestampColumnMapping)) == ValidityType.None;

			var ci = val as ColorizationItem;
			return ci == null || (ci.GetComparison().Validity & (ValidityType.TablesWithDifferentStructure | ValidityType.DifferentComparisonKeyFormat | ValidityType.IncompatibleColumns | ValidityType.TimestampColumnMapping)) == ValidityType.None;
		}

		protected override EditorClassInfo EditorClassInfo {
			get { return Info; }
		}

		/// <summary>
		/// Non-comparison values fall back to the base mapping; an invalid pair shows Indeterminate
		/// whatever its include flag.
		/// </summary>
		protected override CheckState GetStateByValue(object val, bool allowGrayed) {
			var cmpObject = val as DataComparisonObject;
			if (cmpObject == null)
				return base.GetStateByValue(val, allowGrayed);

			if (!EnabledFor(val))
				return CheckState.Indeterminate;
			if (!GetInclude(cmpObject))
				return CheckState.Unchecked;
			return CheckState.Checked;
		}

		/// <summary>
		/// Virtual, so a derived item can bind the check box to another flag without changing the
		/// editor or painter.
		/// </summary>
		protected internal virtual bool GetInclude(DataComparisonObject comparisonObject) {
			return comparisonObject.IncludeInComparison;
		}

		protected internal virtual void SetInclude(DataComparisonObject comparisonObject, bool value) {
			comparisonObject.IncludeInComparison = value;
		}

	}
}
namespace Devart.SytaTor.Compare.Wizards
{
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.Registrator;

	class DataComparisonIncludeCheckEdit : CheckEdit
	{

		protected override EditorClassInfo EditorClassInfo
		{
			get { return DataComparisonRepositoryItemIncludeEdit.Info; }
		}

		public override object EditValue
		{
			get { return base.EditValue; }
			set
			{
				base.EditValue = value;
				// Read-only is recomputed on every assignment, so a row becomes clickable again as
				// soon as its pair turns valid.
				Properties.ReadOnly = !DataComparisonRepositoryItemIncludeEdit.EnabledFor(value);
			}
		}

		/// <summary>
		/// For a DataComparisonObject, the base setter is bypassed. The include flag is written on
		/// the object, the view info is told to refresh, and EditValueChanged is raised so the grid
		/// notices the change even though EditValue still holds the same object.
		/// </summary>
		public override CheckState CheckState
		{
			set
			{
				var obj = (EditValue as Devart.SytaTor.Compare.DataComparisonObject);
				if (obj == null)
				{
					base.CheckState = value;
					return;
				}

				((DataComparisonRepositoryItemIncludeEdit)Properties).SetInclude(obj, value == CheckState.Checked);
				((BaseEditViewInfo)ViewInfo).RefreshDisplayText = true;
				((BaseEditViewInfo)ViewInfo).UpdateEditValue();
				OnEditValueChanged();
			}
		}
	}

	class DataComparisonIncludeCheckEditPainter : CheckEditPainter
	{
		protected override void DrawCheck(ControlGraphicsInfoArgs info) {
			var editVi = ((CheckEditViewInfo)info.ViewInfo).EditValue;
			var enabled = DataComparisonRepositoryItemIncludeEdit.EnabledFor(editVi);

			if (enabled) {
				base.DrawCheck(info);
			} else {
				DrawError(DataComparisonRepositoryItemIncludeEdit.imgError,
				          info);
			}
		}

		protected void DrawError(Image icon, ControlGraphicsInfoArgs info) {
			// Centres the image horizontally plus one pixel, using imgError's width: for
			// 20-pixel-wide bounds and a 16-pixel image, (20 - 16) / 2 + 1 = 3.
			int correct = (info.Bounds.Width - DataComparisonRepositoryItemIncludeEdit.imgError.Width)/2 + 1;
			info.Cache.Graphics.DrawImageUnscaled(icon,
			                                      info.Bounds.X + correct,
			                                      info.Bounds.Y + 2);
		}

	}
}
