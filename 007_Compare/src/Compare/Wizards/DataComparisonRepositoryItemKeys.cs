/*
 * Supplies two grid editors for the mapping page, each built from a repository item, editor, view
 * info and painter tied by a static Info. The columns button editor shows how many columns are
 * included out of all comparable ones, with a warning icon and tooltip for included columns that
 * have conversion warnings. The keys combo box lists the pair's unique keys each time it opens,
 * and routes a selection through an EditValueChanging event that handlers can cancel. Both editors
 * are disabled only when the pair has TablesWithDifferentStructure.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using Devart.Shell.UI;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataComparisonRepositoryItemColumnsEdit: RepositoryItemButtonEdit
	{
		public static readonly EditorClassInfo Info = new EditorClassInfo("DataComparisonRepositoryItemColumnsEdit",
		                                                                  typeof(DataComparisonColumnsButtonEdit),
		                                                                  typeof(DataComparisonRepositoryItemColumnsEdit),
		                                                                  typeof(DataComparisonColumnsViewInfo),
		                                                                  new DataComparisonColumnsPainter(), false);

		/// <summary>
		/// The editor only displays a summary, so its text box is hidden.
		/// </summary>
		public DataComparisonRepositoryItemColumnsEdit() {
			TextEditStyle = TextEditStyles.HideTextEditor;
		}

		/// <summary>
		/// Narrower than the include editor's check: only differing table structure disables this
		/// editor, and non-comparison values stay enabled.
		/// </summary>
		public static bool EnabledFor(object val) {
			var dataComparisonObject = val as DataComparisonObject;
			if (dataComparisonObject == null)
				return true;
			return (dataComparisonObject.Validity & ValidityType.TablesWithDifferentStructure) == ValidityType.None;
		}

		protected override EditorClassInfo EditorClassInfo {
			get { return Info; }
		}

	}

}
namespace Devart.SytaTor.Compare.Wizards
{
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.Registrator;
	using DevExpress.XtraEditors;
	using System.Drawing;
	using System.Text;
	using System.Globalization;
	using Devart.SytaTor.Compare;
	using Devart.Shell;
	using DevExpress.Utils.Drawing;
	using DevExpress.Utils;
	using Devart.Shell.Common.Utils;
	using Devart.Shell.Common;

	class DataComparisonColumnsButtonEdit : ButtonEdit
	{

		protected override EditorClassInfo EditorClassInfo
		{
			get { return DataComparisonRepositoryItemColumnsEdit.Info; }
		}

		public bool IsEnabled() {
			return ((BaseEditViewInfo)ViewInfo).Enabled;
		}
	}
	class DataComparisonColumnsViewInfo : ButtonEditViewInfo
	{
		private readonly Font _boldFont, _regularFont;
		private bool _disposed;

		/// <summary>
		/// The bold font is created and owned here and released in Dispose; the regular font is the
		/// appearance's own and is not disposed.
		/// </summary>
		public DataComparisonColumnsViewInfo(RepositoryItem item): base(item) {
			WinUtils.FixFPU();
			_boldFont = new Font(Appearance.Font, FontStyle.Bold);
			_regularFont = Appearance.Font;
		}
		/// <summary>
		/// The _disposed flag makes repeated Dispose calls release the bold font only once.
		/// </summary>
		public override void Dispose() {
			base.Dispose();
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool b) {
			if (!_disposed & b) {
				_boldFont.Dispose();
				_disposed = true;
			}
		}

	  public override bool Enabled {
			get {
				return DataComparisonRepositoryItemColumnsEdit.EnabledFor(EditValue);
			}
		}

	  /// <summary>
	  /// Reading the text also switches the appearance font, to bold when some columns are
	  /// excluded: 5 of 8 included renders bold with 5 and 8, while 8 of 8 renders regular. A
	  /// disabled pair shows nothing.
	  /// </summary>
	  public override string DisplayText {
			get {
				var oDCO = EditValue as DataComparisonObject;
				if (oDCO == null)
					return base.DisplayText;
				if (Enabled) {
					var iAllCnt = oDCO.GetColumnsToCompare(true).Count;
					var iShownCnt = oDCO.IncludedColumnsCount;
					Appearance.Font = iShownCnt != iAllCnt ? _boldFont : _regularFont;
					return string.Format(CultureInfo.CurrentCulture, CompareSR.ColumnsInComparisonFormat, iShownCnt, iAllCnt);
				}
				return string.Empty;
			}
		}

	  /// <summary>
	  /// A non-empty placeholder is returned when an included mapped column has a warning; the
	  /// wording itself comes from the tooltip.
	  /// </summary>
	  public override string ErrorIconText {
			get {
				if (!CheckMappedColumnsWarnings())
					return string.Empty;
				return ".";
			}
		}

		/// <summary>
		/// Only a point inside the error icon gets the warning list, title and image; elsewhere the
		/// base tooltip is returned unchanged.
		/// </summary>
		public override ToolTipControlInfo GetToolTipInfo(Point p) {
			ToolTipControlInfo info = base.GetToolTipInfo(p);

			if (ErrorIconBounds.Contains(p)) {
				info.Text = GetWarningToolTip();
				info.Title = GlossaryRes.Warnings;
				info.ToolTipImage = ServiceManager.Images.GetImage(21);
			}
			return info;
		}

		/// <summary>
		/// The icon size is set before the base layout so the client rectangle leaves room for it,
		/// scaled from 16 by 14.
		/// </summary>
		protected override void CalcClientRect(Rectangle r) {
			fErrorIconSize = new Size(
				WinUtils.Scale(16),
				WinUtils.Scale(14));
			base.CalcClientRect(r);
		}

		/// <summary>
		/// Uses the same filter as GetWarningToolTip, so the icon appears exactly when the tooltip
		/// has at least one line.
		/// </summary>
		private bool CheckMappedColumnsWarnings() {
			var dco = EditValue as DataComparisonObject;
			if (dco == null)
				return false;
			foreach (ColumnComparisonObject cco in dco.MappedColumns){
				if (cco.IncludeInComparison && cco.WarningType != ColumnConvertationWarningType.None)
					return true;
			}
			return false;
		}

		private string GetWarningToolTip() {
			var sb = new StringBuilder();
			foreach (ColumnComparisonObject cco in ((DataComparisonObject) EditValue).MappedColumns) {
				if (cco.IncludeInComparison && //mean we should show only warning which now can be seen as red.
									cco.WarningType != ColumnConvertationWarningType.None)
					sb.AppendLine(cco.WarningTypeDescription);
			}
			return sb.ToString();
		}


	}

	class DataComparisonColumnsPainter : DataComparisonButtonEditPainter
	{
		/// <summary>
		/// Draws the shared error image one pixel below the computed icon bounds, and nothing when
		/// the layout gave the icon no room.
		/// </summary>
		protected override void DrawErrorIcon(ControlGraphicsInfoArgs info) {
			var vi = info.ViewInfo as BaseEditViewInfo;
			if (vi.ErrorIconBounds.IsEmpty)
				return;
			var imgPt = vi.ErrorIconBounds.Location;
			imgPt.Offset(0, 1);
			info.Cache.Graphics.DrawImage(DataComparisonRepositoryItemIncludeEdit.imgError, imgPt);
		}

	}

	class DataComparisonRepositoryItemKeys: RepositoryItemComboBox
	{
		public static EditorClassInfo Info = new EditorClassInfo("DataComparisonRepositoryItemKeys", typeof(DataComparisonKeysComboBoxEdit), typeof(DataComparisonRepositoryItemKeys), typeof(DataComparisonKeysViewInfo),
		                                                         new DataComparisonButtonEditPainter(), true, EditImageIndexes.ComboBoxEdit, typeof(PopupEditAccessible));

		public static bool EnabledFor(object val) {
			var dataComparisonObject = val as DataComparisonObject;
			if (dataComparisonObject == null)
				return true;
			return (dataComparisonObject.Validity & ValidityType.TablesWithDifferentStructure) == ValidityType.None;
		}

		protected override EditorClassInfo EditorClassInfo
		{
			get { return Info; }
		}

		/// <summary>
		/// Exposes the protected changing event to DataComparisonKeysComboBoxEdit, so handlers
		/// subscribed to the item see and can cancel a key selection.
		/// </summary>
		internal void RaiseKeyChanging(ChangingEventArgs e) {
			RaiseEditValueChanging(e);
		}
	}

	class DataComparisonKeysComboBoxEdit: ComboBoxEdit
	{
		protected override EditorClassInfo EditorClassInfo
		{
			get { return DataComparisonRepositoryItemKeys.Info; }
		}

		/// <summary>
		/// The popup opens only when the view info reports the pair as enabled.
		/// </summary>
		protected override bool CanShowPopup
		{
			get { return ((BaseEditViewInfo)ViewInfo).Enabled; }
		}

		/// <summary>
		/// The list is rebuilt on each opening from the pair's UniqueKeys with "Columns" moved
		/// last, and the old popup form is destroyed so the new items are shown.
		/// </summary>
		protected override void DoShowPopup() {
			Properties.Items.Clear();
			foreach (string key in ((DataComparisonObject)EditValue).UniqueKeys.Keys) {
				if(key != "Columns") 
					Properties.Items.Add(new KeyColumnSpecimen(key, true));
			}
			Properties.Items.Add(new KeyColumnSpecimen("Columns", true));

			DestroyPopupForm();
			base.DoShowPopup();
		}
	 
		/// <summary>
		/// Picking a KeyColumnSpecimen while a pair is shown does not replace EditValue. A changing
		/// event carries the old UniqueKey and the new key, EditValueChanged follows only if no
		/// handler cancelled, and the display is refreshed either way. Any other value is assigned
		/// normally.
		/// </summary>
		public override object EditValue
		{
			get { return base.EditValue; }
			set {
				var t = value as KeyColumnSpecimen;
				var comparison = base.EditValue as DataComparisonObject;
				if (t == null || comparison == null) {
					base.EditValue = value;
					return;
				}
				var e = new ChangingEventArgs(comparison.UniqueKey, t.Key);
				((DataComparisonRepositoryItemKeys)Properties).RaiseKeyChanging(e);
				if (!e.Cancel)
					RaiseEditValueChanged();
				((BaseEditViewInfo)ViewInfo).RefreshDisplayText = true;
				((BaseEditViewInfo)ViewInfo).UpdateEditValue();
			}
		}
	}

	class DataComparisonKeysViewInfo: ComboBoxViewInfo
	{
		public DataComparisonKeysViewInfo(RepositoryItem item): base(item) {}

		public override bool Enabled {
			get {
				return DataComparisonRepositoryItemKeys.EnabledFor(EditValue);
			}
		}

		/// <summary>
		/// An enabled pair with key columns shows its current UniqueKey; an enabled pair without
		/// key columns, or a disabled pair, shows empty text.
		/// </summary>
		protected override string GetDisplayText()
		{
			var dco = EditValue as DataComparisonObject;
			if (dco != null)
			{
				if (Enabled)
				{
					if (dco.KeyColumns.Count > 0)
						return new KeyColumnSpecimen(dco.UniqueKey, true).ToString();
					return String.Empty;
				}
					
				return String.Empty;
			}

			return base.GetDisplayText();

		}
	}
	/// <summary>
	/// Has no overrides of its own; it serves as the painter for the keys editor and as the base
	/// for DataComparisonColumnsPainter.
	/// </summary>
	class DataComparisonButtonEditPainter: ButtonEditPainter {}
}
