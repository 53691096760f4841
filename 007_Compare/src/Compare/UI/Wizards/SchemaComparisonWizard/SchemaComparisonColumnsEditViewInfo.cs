/*
 * Shows, for a schema comparison object, how many of its source table's columns are mapped, and
 * shows its warnings through the edit's error icon and tooltip. Enabled is decided by
 * SchemaComparisonRepositoryItemColumnsEdit.EnabledFor, and a disabled value shows no text.
 * Reading DisplayText also switches Appearance.Font between the two cached fonts. CalcClientRect
 * sizes the error icon before the base layout runs, and GetToolTipInfo puts the warning list in
 * the tooltip when the point lies inside the icon's bounds.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Compare.Wizards
{
    internal class SchemaComparisonColumnsEditViewInfo : ButtonEditViewInfo
    {
        /// <summary>
        /// Bold copy of the appearance font made at construction; this instance owns it and
        /// disposes it in ReleaseFonts.
        /// </summary>
        private Font boldFont;
        /// <summary>
        /// Keeps the construction-time font so DisplayText can switch back from bold.
        /// </summary>
        private Font regularFont;
        private bool disposed;
        public SchemaComparisonColumnsEditViewInfo(RepositoryItem item)
          : base(item)
        {
            WinUtils.FixFPU();
            // Both fonts are read from Appearance.Font before DisplayText can replace it.
            this.boldFont = new Font(this.Appearance.Font, FontStyle.Bold);
            this.regularFont = this.Appearance.Font;
        }

        public override void Dispose()
        {
            base.Dispose();
            this.ReleaseFonts(true);
            GC.SuppressFinalize((object)this);
        }

        private void ReleaseFonts(bool disposing)
        {
            // Fonts are released only on the disposing path and only once; the flag guards against
            // a second Dispose.
            if (this.disposed || !disposing)
                return;
            this.boldFont.Dispose();
            this.disposed = true;
        }

        public override bool Enabled
        {
            get
            {
                return SchemaComparisonRepositoryItemColumnsEdit.EnabledFor(this.EditValue);
            }
        }

        public override string DisplayText
        {
            get
            {
                SchemaComparisonObject editValue = this.EditValue as SchemaComparisonObject;
                if (editValue == null)
                    return base.DisplayText;
                if (!this.Enabled)
                    return string.Empty;
                // For example, a table with 5 columns and 3 mapped subobjects formats 3 and 5 and
                // selects bold; a null MappedSubObjects counts as 0.
                int count = ((ICollection)((IDbTable)editValue.Source).Columns).Count;
                int num = editValue.MappedSubObjects == null ? 0 : editValue.MappedSubObjects.Count;
                // Bold marks a partial mapping, and the font is reset on every read, so it tracks
                // the current value.
                this.Appearance.Font = num != count ? this.boldFont : this.regularFont;
                return string.Format((IFormatProvider)CultureInfo.CurrentCulture, CompareSR.ColumnsInComparisonFormat, (object)num, (object)count);
            }
        }

        public override string ErrorIconText
        {
            get
            {
                if (!this.HasWarnings())
                    return string.Empty;
                // Non-empty text is returned only when the value carries at least one warning.
                return ".";
            }
        }

        public override ToolTipControlInfo GetToolTipInfo(Point p)
        {
            ToolTipControlInfo toolTipInfo = base.GetToolTipInfo(p);
            if (this.ErrorIconBounds.Contains(p))
            {
                toolTipInfo.Text = this.GetWarningsText();
                toolTipInfo.Title = GlossaryRes.Warnings;
                toolTipInfo.ToolTipImage = ServiceManager.Images.GetImage(21);
            }
            return toolTipInfo;
        }

        protected override void CalcClientRect(Rectangle r)
        {
            // The icon size is set before the base layout so the error icon bounds are computed
            // from it.
            this.fErrorIconSize = new Size(WinUtils.Scale(16), WinUtils.Scale(14));
            base.CalcClientRect(r);
        }

        private bool HasWarnings()
        {
            SchemaComparisonObject editValue = this.EditValue as SchemaComparisonObject;
            // A null Warnings collection counts as no warnings.
            if (editValue != null && editValue.Warnings != null)
                return editValue.Warnings.Count != 0;
            return false;
        }

        private string GetWarningsText()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (WarningInfo warning in ((SchemaComparisonObject)this.EditValue).Warnings)
                stringBuilder.AppendLine(warning.Description);
            return stringBuilder.ToString();
        }
    }
}
