/*
 * Shows schema comparison results in a DevExpress grid: each data row carries a
 * SchemaComparisonObject in the Object column, which drives cell drawing, icons and group-row
 * counts. OnPopulateColumns configures the fixed set of columns once the data source supplies
 * them, and SetGroupMode switches the single grouping column, reorders columns, expands groups and
 * then re-measures. BestFitColumns caches the owner and object-type widths, and CalcColumnsWidths
 * applies them, so the cache must be filled before widths come out right. The layout is recomputed
 * on resize, column width changes and group expand or collapse. Space and Alt+Down open the
 * Include and Operation editors from the keyboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.Data;
using Devart.SytaTor.UI;
using Devart.Common;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Grid view with check-box support inherited from CheckColumnGridView; the Include column is
    /// registered as both a row and a group check column.
    /// </summary>
    public class SchemaCompareGridView : CheckColumnGridView
    {
        #region Constants

        /// <summary>
        /// Field names of the data source columns; every Columns[...] lookup in this class uses
        /// them, and OnPopulateColumns expects all ten to exist whenever any column exists.
        /// </summary>
        public const string ColInclude = "Include";
        public const string ColStatus = "Status";
        public const string ColSourceObject = "SourceObject";
        public const string ColSourceOwner = "SourceOwner";
        public const string ColOperation = "Operation";
        public const string ColTargetObject = "TargetObject";
        public const string ColTargetOwner = "TargetOwner";
        public const string ColUpdateOperation = "UpdateOperation";
        public const string ColObject = "Object";
        public const string ColObjectType = "ObjectType";

        #endregion
        #region Fields
        /// <summary>
        /// Larger of the best widths of the two owner columns, capped at 150; zero until
        /// BestFitColumns runs, and read by CalcColumnsWidths.
        /// </summary>
        private int _ownerColumnWidth;
        /// <summary>
        /// Best width of the object type column, set by BestFitColumns and used to size the source
        /// object column.
        /// </summary>
        private int _objectTypeColumnWidth;
        /// <summary>
        /// Image size taken once at construction; DrawCellWithTextAndImage uses it to place icons
        /// and to shift text past them.
        /// </summary>
        private Size _imageSize;
        #endregion

        #region Constructors

        public SchemaCompareGridView()
        {
            _imageSize = Devart.Shell.ServiceManager.Images.ImageSize;

            // A negative count lets best-fit measure every row rather than a sample, so the cached
            // owner width reflects the longest name.
            BestFitMaxRowCount = -1;

            // Widths are assigned explicitly by CalculateWidths, so the view must not stretch
            // columns to fit on its own.
            OptionsView.ColumnAutoWidth = false;

            OptionsNavigation.AutoFocusNewRow = false;

            OptionsSelection.MultiSelect = true;
            OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;

            OptionsBehavior.Editable = true;

            FocusRectStyle = DrawFocusRectStyle.None;

            CustomDrawCell += OnGridViewCustomDrawCell;
            CustomColumnDisplayText += OnCustomColumnDisplayText;
            // Expanding or collapsing a group recomputes the column layout, the same as a resize
            // does.
            GroupRowCollapsed += new RowEventHandler(OnGroupRowCollapsedOrExpanded);
            GroupRowExpanded += new RowEventHandler(OnGroupRowCollapsedOrExpanded);
            KeyDown += OnKeyDown;
        }
        #endregion

        #region IView members
        /// <summary>
        /// Makes colName the only grouping column, or removes grouping when it is empty; asking for
        /// the current grouping returns at once and skips the re-layout.
        /// </summary>
        public void SetGroupMode(string colName)
        {
            // Only the first grouped column is considered, since this method never leaves more
            // than one.
            var oldColumn = GroupedColumns.Count > 0 ? GroupedColumns[0].FieldName : string.Empty;
            var newColumn = colName;
            if (newColumn == oldColumn)
            {
                return;
            }

            // BeginSort/EndSort batch the group changes so the data is regrouped once rather than
            // per assignment.
            BeginSort();
            try
            {
                if (newColumn.Length > 0)
                {
                    this.Columns[newColumn].GroupIndex = 0;
                }
                if (oldColumn.Length > 0)
                {
                    // The old column's sort index is cleared as well, so it does not go on
                    // ordering rows after it stops grouping them.
                    this.Columns[oldColumn].GroupIndex = -1;
                    this.Columns[oldColumn].SortIndex = -1;
                }
            }
            finally
            {
                EndSort();
            }

            BeginUpdate();
            try
            {
                // Assigning a VisibleIndex shows a column, which is why the owner columns are only
                // repositioned when they are already visible; the others get a fixed left-to-right
                // order with Include and Operation between the two sides.
                this.Columns[ColObjectType].VisibleIndex = 0;
                if (this.Columns[ColSourceOwner].Visible)
                    this.Columns[ColSourceOwner].VisibleIndex = 1;
                this.Columns[ColSourceObject].VisibleIndex = 2;
                this.Columns[ColInclude].VisibleIndex = 3;
                this.Columns[ColOperation].VisibleIndex = 4;
                this.Columns[ColTargetObject].VisibleIndex = 5;
                if (this.Columns[ColTargetOwner].Visible)
                    this.Columns[ColTargetOwner].VisibleIndex = 6;
            }
            finally
            {
                EndUpdate();
            }

            // All groups are opened first; the block below may then close the Identical group.
            this.ExpandAllGroups();

            //in case of grouping by Status only, make sure that Identical changes have collapsed status
            if (colName == ColStatus && string.IsNullOrEmpty(ActiveFilterString))
            {
                // Group row handles are negative, so this walks -N through -1, where N is the
                // number of ComparisonState names. The Identical group is collapsed only while it
                // is not the sole group: with 10 data rows of which 3 are identical it closes, but
                // with all 10 identical it stays open.
                for (int groupRowHandle = -Enum.GetNames(typeof(ComparisonState)).Length; groupRowHandle < 0; groupRowHandle++)
                {
                    if (this.GetGroupRowValue(groupRowHandle) == (object)GlossaryRes.Identical
                        && GetRowExpanded(groupRowHandle)
                        && GetChildRowCount(groupRowHandle) != DataRowCount)
                    {
                        SetRowExpanded(groupRowHandle, false);
                    }
                }
            }
            // Measuring must come before CalcColumnsWidths, which only reads the cached widths.
            BestFitColumns();
            CalcColumnsWidths();
        }
        #endregion

        #region Base members
        /// <summary>
        /// Measures only the object type and owner columns, storing their widths in fields without
        /// assigning them. FixedWidth is cleared during measurement and set back afterwards, so all
        /// three columns end up fixed.
        /// </summary>
        public override void BestFitColumns()
        {
            this.Columns[ColSourceOwner].OptionsColumn.FixedWidth = this.Columns[ColTargetOwner].OptionsColumn.FixedWidth = this.Columns[ColObjectType].OptionsColumn.FixedWidth = false;
            _objectTypeColumnWidth = CalcColumnBestWidth(this.Columns[ColObjectType]);
            int sWidth = CalcColumnBestWidth(this.Columns[ColSourceOwner]);
            int tWidth = CalcColumnBestWidth(this.Columns[ColTargetOwner]);
            _ownerColumnWidth = Math.Max(sWidth, tWidth);
            // Caps owner columns at 150: source 90 and target 210 give 150.
            if (_ownerColumnWidth > 150)
                _ownerColumnWidth = 150;
            this.Columns[ColSourceOwner].OptionsColumn.FixedWidth = this.Columns[ColTargetOwner].OptionsColumn.FixedWidth = this.Columns[ColObjectType].OptionsColumn.FixedWidth = true;
        }
        public override void CollapseAllGroups()
        {
            // The view is scrolled back to the top before the groups are collapsed.
            this.Scroller.OnVScroll(0);
            base.CollapseAllGroups();
        }
        protected override void OnColumnWidthChanged(GridColumn column)
        {
            // Any width change, from the user or from code, reruns the layout, so the source
            // object column is resized again from the cached widths.
            base.OnColumnWidthChanged(column);
            CalcColumnsWidths();
        }
        /// <summary>
        /// Configures columns after the view creates them from the data source. With no columns it
        /// returns early; otherwise every named column must be present, because each lookup is
        /// dereferenced without a check.
        /// </summary>
        protected override void OnPopulateColumns()
        {
            base.OnPopulateColumns();
            if (this.Columns.Count == 0)
            {
                return;
            }
            this.Columns[ColInclude].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.Columns[ColInclude].OptionsColumn.ShowCaption = false;
            this.Columns[ColInclude].OptionsColumn.AllowSize = false;
            this.Columns[ColInclude].OptionsColumn.FixedWidth = true;
            this.Columns[ColInclude].ToolTip = CompareSR.SchemaComparison_ColumnIncludeToolTip;
            this.Columns[ColInclude].OptionsColumn.ShowInCustomizationForm = false;

            this.Columns[ColStatus].Visible = false;
            this.Columns[ColStatus].OptionsColumn.AllowSize = false;
            this.Columns[ColStatus].OptionsColumn.AllowFocus = false;
            this.Columns[ColStatus].OptionsColumn.FixedWidth = true;
            this.Columns[ColStatus].Name = CompareSR.Status;
            this.Columns[ColStatus].Caption = CompareSR.Status;
            // Custom sort mode means the order comes from a CustomColumnSort handler rather than
            // from comparing cell values.
            this.Columns[ColStatus].SortMode = ColumnSortMode.Custom;
            this.Columns[ColStatus].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            this.Columns[ColSourceObject].Name = CompareSR.ComparisonSource;
            this.Columns[ColSourceObject].Caption = CompareSR.ComparisonSource;
            this.Columns[ColSourceObject].OptionsColumn.AllowSize = false;
            this.Columns[ColSourceObject].OptionsColumn.AllowFocus = false;
            this.Columns[ColSourceObject].OptionsColumn.FixedWidth = true;
            // Source-side text and headers are right-aligned so they meet the Include and
            // Operation columns in the middle, mirroring the left-aligned target side.
            this.Columns[ColSourceObject].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            // Filtering on display text matches what the user sees rather than the underlying
            // value.
            this.Columns[ColSourceObject].FilterMode = ColumnFilterMode.DisplayText;
            this.Columns[ColSourceObject].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            this.Columns[ColSourceOwner].Name = CompareSR.SourceOwner;
            this.Columns[ColSourceOwner].Caption = CompareSR.SourceOwner;
            this.Columns[ColSourceOwner].OptionsColumn.AllowSize = false;
            this.Columns[ColSourceOwner].OptionsColumn.AllowFocus = false;
            this.Columns[ColSourceOwner].OptionsColumn.FixedWidth = true;
            this.Columns[ColSourceOwner].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            this.Columns[ColSourceOwner].FilterMode = ColumnFilterMode.DisplayText;
            this.Columns[ColSourceOwner].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            this.Columns[ColOperation].OptionsColumn.AllowSize = false;
            this.Columns[ColOperation].OptionsColumn.FixedWidth = true;
            this.Columns[ColOperation].OptionsColumn.ShowInCustomizationForm = false;
            this.Columns[ColOperation].Name = GlossaryRes.Operation;
            this.Columns[ColOperation].Caption = GlossaryRes.Operation;
            this.Columns[ColOperation].ToolTip = CompareSR.SchemaComparison_ColumnOperationToolTip;
            this.Columns[ColOperation].SortMode = ColumnSortMode.Custom;

            this.Columns[ColTargetObject].Name = CompareSR.ComparisonTarget;
            this.Columns[ColTargetObject].Caption = CompareSR.ComparisonTarget;
            this.Columns[ColTargetObject].OptionsColumn.AllowSize = false;
            this.Columns[ColTargetObject].OptionsColumn.AllowFocus = false;
            this.Columns[ColTargetObject].OptionsColumn.FixedWidth = true;
            this.Columns[ColTargetObject].FilterMode = ColumnFilterMode.DisplayText;

            this.Columns[ColTargetOwner].Name = CompareSR.TargetOwner;
            this.Columns[ColTargetOwner].Caption = CompareSR.TargetOwner;
            this.Columns[ColTargetOwner].OptionsColumn.AllowSize = false;
            this.Columns[ColTargetOwner].OptionsColumn.AllowFocus = false;
            this.Columns[ColTargetOwner].OptionsColumn.FixedWidth = true;
            this.Columns[ColTargetOwner].FilterMode = ColumnFilterMode.DisplayText;


            this.Columns[ColObjectType].Visible = false;
            this.Columns[ColObjectType].OptionsColumn.AllowSize = false;
            this.Columns[ColObjectType].OptionsColumn.AllowFocus = false;
            this.Columns[ColObjectType].OptionsColumn.FixedWidth = true;
            this.Columns[ColObjectType].OptionsColumn.ShowInCustomizationForm = false;
            this.Columns[ColObjectType].Caption = GlossaryRes.Type;
            this.Columns[ColObjectType].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.Columns[ColObjectType].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            this.Columns[ColObjectType].SortMode = ColumnSortMode.Custom;

            this.Columns[ColUpdateOperation].Visible = false;
            this.Columns[ColUpdateOperation].OptionsColumn.ShowInCustomizationForm = false;
            this.Columns[ColUpdateOperation].Caption = ColUpdateOperation;

            this.Columns[ColObject].Visible = false;
            this.Columns[ColObject].OptionsColumn.ShowInCustomizationForm = false;

            // Every column starts read-only, fixed in place and sortable; the lines after this
            // loop make exceptions for Include and Operation.
            foreach (GridColumn gridViewColumn in this.Columns)
            {
                gridViewColumn.OptionsColumn.AllowEdit = false;
                gridViewColumn.OptionsColumn.AllowMove = false;
                gridViewColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            }
            this.Columns[ColInclude].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Columns[ColInclude].OptionsColumn.AllowEdit = true;
            this.Columns[ColOperation].OptionsColumn.AllowEdit = true;
            // The target object column absorbs whatever width is left, since CalculateWidths sizes
            // only the source side and the fixed columns.
            this.AutoFillColumn = this.Columns[ColTargetObject];

            // Registers Include as a check box for data rows and for group rows; OnKeyDown looks
            // up the group controllers through GroupCheckColumns.
            AddCheckColumn(Columns[ColInclude]);
            AddGroupCheckColumn(Columns[ColInclude]);

            // Unsubscribing first keeps repeated column population from attaching the resize
            // handler twice.
            GridControl.SizeChanged -= GridControl_SizeChanged;
            GridControl.SizeChanged += GridControl_SizeChanged;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Paints the cell background, an optional vertically centred icon and then the text
        /// trimmed with an ellipsis. The icon sits at the left, or at the right edge when the text
        /// is far-aligned. Text is shifted only for near alignment, but its width always shrinks by
        /// the icon and gap; at 100% scaling with a 16-pixel icon that is 4 + 16 = 20 pixels.
        /// </summary>
        protected void DrawCellWithTextAndImage(RowCellCustomDrawEventArgs e, bool isDisabled, bool drawFilterEntrances)
        {
            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);
            Image image = e.Appearance.Image;
            int imageShift = Devart.Shell.Common.Utils.WinUtils.Scale(4);
            if (image != null)
            {
                Rectangle imageRect = new Rectangle(e.Bounds.Location, _imageSize);
                imageRect.Offset(0, (e.Bounds.Height - _imageSize.Height) / 2);
                if (e.Appearance.TextOptions.HAlignment == HorzAlignment.Far)
                    imageRect.Offset(e.Bounds.Width - (_imageSize.Width + imageShift / 2), 0);
                UiUtils.DrawImage(e.Graphics, image, imageRect, isDisabled);
                imageShift += _imageSize.Width;
            }
            Rectangle rect = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            if (e.Appearance.TextOptions.HAlignment == HorzAlignment.Near)
                rect.Offset(imageShift, 0);
            rect.Width -= imageShift;
            StringFormat sf = e.Appearance.GetStringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            GridCellInfo cell = (GridCellInfo)e.Cell;
            // MatchedRanges is set when a search matches this cell; the matches are drawn in the
            // skin's highlight colors instead of the plain string.
            if (cell.ViewInfo.MatchedRanges != null)
            {
                AppearanceDefault searchPanelAppearance = LookAndFeelHelper.GetHighlightSearchAppearance(LookAndFeel, !cell.ViewInfo.UseHighlightSearchAppearance);
                e.Cache.Paint.DrawMultiColorString(e.Cache, rect, e.DisplayText, cell.ViewInfo.MatchedRanges, e.Appearance, sf, searchPanelAppearance.ForeColor, searchPanelAppearance.BackColor, false);
            }
            else
            {
                e.Appearance.DrawString(e.Cache, e.DisplayText, rect, sf);
            }
        }
        /// <summary>
        /// Reads the row's SchemaComparisonObject; the cast assumes the Object column of every data
        /// row holds one. A row counts as disabled only when it is Identical and its operation is
        /// Skip.
        /// </summary>
        protected virtual void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            SchemaComparisonObject obj = (SchemaComparisonObject)this.GetDataRow(e.RowHandle)[ColObject];
            bool isDisabledActual = obj.State == ComparisonState.Identical;
            bool isDisabled = isDisabledActual && obj.Operation == SyncActions.Skip;
            // Selected rows keep their normal text color, so selection stays readable.
            if (isDisabled && !IsRowSelected(e.RowHandle))
            {
                e.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.DislabledText);
            }
            // A cell with no text is filled with a faint diagonal hatch, 30 of 255 alpha of the
            // text color, and returns before any icon or text drawing.
            if (string.IsNullOrEmpty(e.DisplayText))
            {
                using (HatchBrush hb = new HatchBrush(HatchStyle.LightDownwardDiagonal,
                    Color.FromArgb(30, e.Appearance.GetForeColor()),
                    e.Appearance.GetBackColor()))
                {
                    e.Cache.FillRectangle(hb, e.Bounds);
                }
                return;
            }

            // Object name cells get a type icon only while the grid is grouped by object type;
            // otherwise they are drawn through the same routine with whatever image the appearance
            // already holds.
            if (e.Column.FieldName == ColSourceObject || e.Column.FieldName == ColTargetObject)
            {
                string colName = GroupedColumns.Count > 0 ? GroupedColumns[0].FieldName : string.Empty;

                if (colName == ColObjectType)
                {
                    e.Appearance.Image = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(SchemaComparisonControl.GetObjectType(obj)), SkinColors.GridText);
                }
                DrawCellWithTextAndImage(e, isDisabled, true);
                e.Handled = true;
            }


            // The type column always shows the icon of the object's type beside its text.
            if (e.Column.FieldName == ColObjectType)
            {
                e.Appearance.Image = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(SchemaComparisonControl.GetObjectType(obj)), SkinColors.GridText);
                DrawCellWithTextAndImage(e, isDisabled, false);
                e.Handled = true;
            }

            if (e.Column.FieldName == ColOperation)
            {
                // The Operation cell's icon comes from the operation's image index, and its text
                // is replaced by the operation's display name.
                e.Appearance.Image = ServiceManager.Images.Images[SchemaComparisonControl.GetOperationImageIndex(obj.Operation)];
                e.DisplayText = CompareUtils.GetOperationName(obj.Operation);
                DrawCellWithTextAndImage(e, isDisabled, false);
                e.Handled = true;
            }
           
        }

        #endregion

        /// <summary>
        /// Sizes all columns but the auto-filled target. The source object column gets half the
        /// view width minus the type column and half of Include, and minus the owner width when the
        /// source owner column is visible. At 1000 pixels with type 80, owner 120 and grouping by
        /// Status, that is 500 - 80 - 20 - 120 = 280. Grouping by ObjectType leaves out the type
        /// width, giving 360.
        /// </summary>
        private void CalculateWidths(int objectTypeColumnWidth, int ownerColumnWidth)
        {
            int viewWidth = ViewInfo.Bounds.Width / 2;
            string colName = GroupedColumns.Count > 0 ? GroupedColumns[0].FieldName : string.Empty;
            
            // Include stays 40 pixels, unscaled, while the Operation width is DPI-scaled from 80.
            int includeColumnWidth = 40;
            int operationColumnWidth = Devart.Shell.Common.Utils.WinUtils.Scale(80);

            Columns[ColSourceOwner].Width = ownerColumnWidth;
            Columns[ColTargetOwner].Width = ownerColumnWidth;
            Columns[ColInclude].Width = includeColumnWidth;
            Columns[ColObjectType].Width = objectTypeColumnWidth;
            Columns[ColOperation].Width = operationColumnWidth;

            if (colName == ColStatus)
            {
                Columns[ColSourceObject].Width = viewWidth - objectTypeColumnWidth - includeColumnWidth / 2;
                if (Columns[ColSourceOwner].Visible)
                {
                    Columns[ColSourceObject].Width -= ownerColumnWidth;
                }
            }
            else
            {
                if (colName == ColObjectType)
                {
                    Columns[ColSourceObject].Width = (viewWidth - includeColumnWidth / 2);
                    if (Columns[ColSourceOwner].Visible)
                    {
                        Columns[ColSourceObject].Width -= ownerColumnWidth;
                    }
                }
                else
                {
                    if (colName == ColOperation)
                    {
                        Columns[ColSourceObject].Width = viewWidth - objectTypeColumnWidth - includeColumnWidth / 2;
                        if (Columns[ColSourceOwner].Visible)
                        {
                            Columns[ColSourceObject].Width -= ownerColumnWidth;
                        }
                    }
                    else
                    {
                        Columns[ColSourceObject].Width = viewWidth - objectTypeColumnWidth - includeColumnWidth / 2;
                        if (Columns[ColSourceOwner].Visible)
                        {
                            Columns[ColSourceObject].Width -= ownerColumnWidth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point that applies the widths cached by BestFitColumns; before the first
        /// best-fit both cached widths are zero.
        /// </summary>
        public void CalcColumnsWidths()
        {
            CalculateWidths(_objectTypeColumnWidth, _ownerColumnWidth);
        }

        #region Events handlers
        void OnGroupRowCollapsedOrExpanded(object sender, RowEventArgs e)
        {
            CalcColumnsWidths();
        }
        void GridControl_SizeChanged(object sender, EventArgs e)
        {
            CalcColumnsWidths();
        }
        /// <summary>
        /// Rewrites only group row captions. The Equal group shows its name and row count; any
        /// other group shows its localized type name with the number of children that are included
        /// and not skipped. For example, 3 of 5 gives format(name, 3, 5).
        /// </summary>
        void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (!e.IsForGroupRow)
            {
                return;
            }
            // With the single grouping level SetGroupMode keeps, the direct children of a group
            // are data rows.
            int _childRowCount = GetChildRowCount(e.GroupRowHandle);
            int _differentRowCount = 0;

            // The group value is cast to string, so the grouped column must hold strings.
            string groupText = (string)e.Value;
            if (String.Compare(groupText, GlossaryRes.Equal) == 0)
            {
                e.DisplayText = string.Format(CompareSR.ComparisonViewIdenticalColumnTextFormat, groupText, _childRowCount);
                return;
            }
            for (int i = 0; i < _childRowCount; i++)
            {
                int groupedRowHandle = this.GetChildRowHandle(e.GroupRowHandle, i);
                var value = this.GetDataRow(groupedRowHandle)[ColObject];
                // The 'as' cast means a row without a SchemaComparisonObject is simply not counted
                // as different.
                SchemaComparisonObject obj = value as SchemaComparisonObject;

                if (obj != null && obj.IncludeInScript && obj.Operation != SyncActions.Skip)
                    _differentRowCount++;
            }

            // Only the exact group value "Database" takes the singular resource name; every other
            // type name is plural.
            bool isPlural = groupText != "Database";
            e.DisplayText = string.Format(
                    CompareSR.ComparisonViewColumnTextFormat,
                    SytaTorUtils.GetStringResourceByType(groupText, isPlural),
                    _differentRowCount, _childRowCount);
        }
        void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Skips cells without a column and invalid row handles, so OnCustomDrawCell only sees
            // rows it can read.
            if (e.Column == null || !IsValidRowHandle(e.RowHandle))
            {
                return;
            }
            OnCustomDrawCell(e);
        }
        /// <summary>
        /// Space on a focused group row toggles that group's Include check, then returns because
        /// the row is not a data row. On a data row, Space focuses Include and Alt+Down focuses
        /// Operation, and each opens the editor from the key.
        /// </summary>
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            Dictionary<int, BaseCheckController> bcs;
            BaseCheckController bc;
            // Group check controllers are kept per column and then per group row handle; a group
            // with no controller is ignored.
            if (IsGroupRow(FocusedRowHandle) && e.KeyCode == Keys.Space && GroupCheckColumns.TryGetValue(this.Columns[ColInclude], out bcs))
            {
                if (bcs.TryGetValue(FocusedRowHandle, out bc))
                {
                    bc.Toggle();
                }
            }

            if (!IsValidRowHandle(FocusedRowHandle) || !IsDataRow(FocusedRowHandle))
            {
                return;
            }
            if (e.KeyCode == Keys.Space)
            {
                FocusedColumn = this.Columns[ColInclude];
                ShowEditorByKey(e);
            }
            else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Down)
            {
                FocusedColumn = this.Columns[ColOperation];
                ShowEditorByKey(e);
            }
        }
        #endregion
    }
}
