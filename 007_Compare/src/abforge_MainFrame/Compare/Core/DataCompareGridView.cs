/*
 * Extends a check-column grid view to show one row per compared data object, with source and
 * target names and owners, a filter marker and record counts for each comparison outcome.
 * OnPopulateColumns configures the columns by field name once they exist. The CustomDrawCell
 * handler then routes every painted cell through OnCustomDrawCell, which reads the
 * DataComparisonObject held in the hidden Object column to gray, hatch or redraw the cell. Column
 * widths are shared state: BestFitColumns caps the owner width, and normalizeLayout runs after
 * grouping, width changes, group expand or collapse and grid resizes, calling relayoutColumn up to
 * three times to fit every column into the visible panel. Public static helpers draw, or build as
 * text, a combined source-with-target name cell without needing an instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.UI;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Grid view whose rows are compared objects; layout is recomputed from the current view bounds
    /// rather than kept from user resizing, since most columns are marked not resizable.
    /// </summary>
    public class DataCompareGridView : CheckColumnGridView
    {
        /// <summary>
        /// Field names of the bound data. OnPopulateColumns dereferences each lookup directly, so
        /// once any column exists, every name used there must match a data field.
        /// </summary>
        public const string ColObject = "Object";
        public const string ColSourceObject = "SourceObject";
        public const string ColSourceOwner = "SourceOwner";
        public const string ColTargetObject = "TargetObject";
        public const string ColTargetOwner = "TargetOwner";
        public const string ColStatus = "Status";
        public const string ColFilter = "Filter";
        public const string ColDifferent = "Different";
        public const string ColAll = "All";
        public const string ColSource = "InSource";
        public const string ColTarget = "InTarget";
        public const string ColFilterDifferent = "FilterDifferent";
        public const string ColFilterSource = "FilterInSource";
        public const string ColFilterTarget = "FilterInTarget";
        public const string ColEqual = "Equal";
        public const string ColConflict = "Conflict";
        public const string ColPrefix = "col";
        public const string ColValidityCache = "colValidityCache";

        /// <summary>
        /// Field name of the leading check-box column. It gets an empty caption and a fixed width,
        /// and relayoutColumn sets it to 25 scaled pixels.
        /// </summary>
        private const string ColCheckStatus = "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}";

        /// <summary>
        /// M is the gap in pixels placed between drawn parts of a name cell. N is a 16-pixel
        /// allowance used in width estimates for an icon, a sort glyph or the filter marker.
        /// </summary>
        static int M = 4;
        static int N = 16;
        static string With = " " + CompareSR.With + " ";
        /// <summary>
        /// Size of images from the shared image service; DrawCellWithTextAndImage uses it to place
        /// the type icon and to shift the text past it.
        /// </summary>
        static Size ImagesSize = ServiceManager.Images.ImageSize;
        /// <summary>
        /// Name options used when short names are wanted; the static constructor turns off its
        /// schema prefix before any instance draws.
        /// </summary>
        static DataSynchronizationOptionGroup nodeObjOptionsGr = new DataSynchronizationOptionGroup();

        static DataCompareGridView()
        {
            nodeObjOptionsGr.UseSchemaNamePrefix = false;            
        }
        /// <summary>
        /// Chosen by the owner of the view and read by CalcNameColumnBestWidth to decide between
        /// full and short object names.
        /// </summary>
        private bool needGenerateObjectsFullName;


        public DataCompareGridView()
        {
            // A non-positive value leaves the row loops in CalcNameColumnBestWidth and
            // CalcColumnBestWidth unlimited, since they cap the count only when this is above
            // zero.
            BestFitMaxRowCount = -1;
            imgFilter = ServiceManager.Images.GetImageIndex(1829, SkinColors.DgColor1);

            // Group rows show the group image, the group value text ({1}) and the summary text
            // ({2}), which here is the "(n)" row count added in OnPopulateColumns.
            GroupFormat = "[#image] {1} {2}";
            OptionsView.ColumnAutoWidth = false;
            OptionsSelection.MultiSelect = true;
            OptionsSelection.EnableAppearanceFocusedCell = true;
            FocusRectStyle = DrawFocusRectStyle.RowFocus;
            // Painting and group expand or collapse are handled by the methods in the Events
            // handling region; expanding or collapsing a group changes the scroll bar, so the
            // layout is normalized again.
            CustomDrawCell += customDrawCell;
            GroupRowCollapsed += groupRowCollapsedExpanded;
            GroupRowExpanded += groupRowCollapsedExpanded;
        }

        public bool NeedGenerateObjectsFullName
        {
            get { return needGenerateObjectsFullName; }
            set 
            { 
                needGenerateObjectsFullName = value;
            }
        }

        /// <summary>
        /// Groups rows by comparison status, expands the interesting groups, then fits and lays out
        /// the columns. The best fit must run first because it sets ownerWidth, which
        /// normalizeLayout passes on to relayoutColumn.
        /// </summary>
        public void GroupByStatusColumn()
        {
            Columns[ColStatus].Group();
            // Expansion is set only when no filter is active; with a filter the grid's own
            // expansion state is kept.
            if (string.IsNullOrEmpty(ActiveFilterString))
            {
                // Group rows have negative handles starting at -1, so this walks one handle per
                // possible ComparisonState value. With five states it visits -5 to -1.
                for (int rowHandle = -Enum.GetNames(typeof(ComparisonState)).Length; rowHandle < 0; rowHandle++)
                {
                    object val = GetGroupRowValue(rowHandle);
                    // Each group is expanded unless its value is the Identical caption. An
                    // Identical group is still expanded when it holds every data row, so a result
                    // where all objects match is not shown as collapsed.
                    SetRowExpanded(rowHandle, val != (object)GlossaryRes.Identical || GetChildRowCount(rowHandle) == DataRowCount);
                }
            }
            BestFitColumns();
            normalizeLayout();
        }

        /// <summary>
        /// Computes the shared owner width from the widest of the two owner columns; the column
        /// widths themselves are applied later by relayoutColumn through normalizeLayout.
        /// </summary>
        public override void BestFitColumns()
        {
            // FixedWidth is cleared first so the base width measurement is not held to the current
            // fixed size.
            this.Columns[ColSourceOwner].OptionsColumn.FixedWidth = this.Columns[ColTargetOwner].OptionsColumn.FixedWidth = false;
            this.Columns[ColFilter].OptionsColumn.FixedWidth = false;

            int w1 = base.CalcColumnBestWidth(Columns[ColSourceOwner]);
            int w2 = base.CalcColumnBestWidth(Columns[ColTargetOwner]);

            // The larger of the two best widths, capped at 150 pixels. For example, widths of 90
            // and 210 give 150, while 90 and 120 give 120.
            ownerWidth = Math.Max(w1, w2);
            if (ownerWidth > 150)
                ownerWidth = 150;

            this.Columns[ColSourceOwner].OptionsColumn.FixedWidth = this.Columns[ColTargetOwner].OptionsColumn.FixedWidth = this.Columns[ColFilter].OptionsColumn.FixedWidth = false;
        }

        /// <summary>
        /// The view is scrolled to the top before groups are collapsed, so the scroll position does
        /// not point past the much shorter collapsed list.
        /// </summary>
        public override void CollapseAllGroups()
        {
            this.Scroller.OnVScroll(0);
            base.CollapseAllGroups();
        }

        /// <summary>
        /// Runs after the base creates columns from the data source and sets captions, alignment,
        /// sorting, visibility and check behavior for each known field.
        /// </summary>
        protected override void OnPopulateColumns()
        {
            base.OnPopulateColumns();
            // No columns means no bound data yet; every lookup below would fail on a missing
            // column, so nothing is configured.
            if (Columns.Count == 0)
                return;
            Columns[ColCheckStatus].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            Columns[ColCheckStatus].Caption = string.Empty;
            Columns[ColCheckStatus].OptionsColumn.AllowSize = false;
            Columns[ColCheckStatus].OptionsColumn.FixedWidth = true;
            Columns[ColCheckStatus].ToolTip = CompareSR.ExcludeIncludeAll + GlossaryRes.Objects.ToLower();
            // Status and the count columns use custom sorting, so their order comes from a
            // custom-sort handler rather than from plain value comparison.
            Columns[ColStatus].SortMode = ColumnSortMode.Custom;
            Columns[ColStatus].SortOrder = ColumnSortOrder.Ascending;

            // Source-side columns are right-aligned, so source and target names meet near the
            // middle of the grid; filtering compares displayed text rather than raw values.
            Columns[ColSourceObject].Name = CompareSR.ComparisonSource;
            Columns[ColSourceObject].Caption = CompareSR.ComparisonSource;
            Columns[ColSourceObject].OptionsColumn.AllowSize = false;
            Columns[ColSourceObject].OptionsColumn.FixedWidth = true;
            Columns[ColSourceObject].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            Columns[ColSourceObject].FilterMode = ColumnFilterMode.DisplayText;
            Columns[ColSourceObject].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            Columns[ColSourceOwner].Name = CompareSR.SourceOwner;
            Columns[ColSourceOwner].Caption = CompareSR.SourceOwner;
            Columns[ColSourceOwner].OptionsColumn.AllowSize = false;
            Columns[ColSourceOwner].OptionsColumn.FixedWidth = true;
            Columns[ColSourceOwner].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            Columns[ColSourceOwner].FilterMode = ColumnFilterMode.DisplayText;
            Columns[ColSourceOwner].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            Columns[ColTargetObject].Name = CompareSR.ComparisonTarget;
            Columns[ColTargetObject].Caption = CompareSR.ComparisonTarget;
            Columns[ColTargetObject].OptionsColumn.AllowSize = false;
            Columns[ColTargetObject].OptionsColumn.FixedWidth = true;
            Columns[ColTargetObject].FilterMode = ColumnFilterMode.DisplayText;

            Columns[ColTargetOwner].Name = CompareSR.TargetOwner;
            Columns[ColTargetOwner].Caption = CompareSR.TargetOwner;
            Columns[ColTargetOwner].OptionsColumn.AllowSize = false;
            Columns[ColTargetOwner].OptionsColumn.FixedWidth = true;
            Columns[ColTargetOwner].FilterMode = ColumnFilterMode.DisplayText;

            // The filter column shows only an image in its header; its width starts at filterWidth
            // and relayoutColumn keeps it there.
            Columns[ColFilter].ToolTip = CompareSR.FilterCmdToolTip;
            Columns[ColFilter].OptionsColumn.ShowCaption = false;
            Columns[ColFilter].ImageAlignment = StringAlignment.Center;
            Columns[ColFilter].ImageIndex = imgFilter;
            Columns[ColFilter].OptionsColumn.AllowSize = false;
            Columns[ColFilter].OptionsColumn.FixedWidth = true;
            Columns[ColFilter].Width = filterWidth;
            Columns[ColFilter].OptionsColumn.AllowSort = DefaultBoolean.True;

            Columns[ColSource].Caption = CompareSR.OnlySource;
            Columns[ColSource].OptionsColumn.AllowSize = false;
            Columns[ColSource].OptionsColumn.FixedWidth = true;            
            Columns[ColSource].SortMode = ColumnSortMode.Custom;
            Columns[ColSource].OptionsColumn.AllowSort = DefaultBoolean.True;
            Columns[ColSource].ToolTip = CompareSR.ExcludeIncludeAll + CompareSR.OnlyInSourceRecords;

            Columns[ColDifferent].Caption = CompareSR.DifferentRecords;
            Columns[ColDifferent].OptionsColumn.AllowSize = false;
            Columns[ColDifferent].OptionsColumn.FixedWidth = true;            
            Columns[ColDifferent].SortMode = ColumnSortMode.Custom;
            Columns[ColDifferent].OptionsColumn.AllowSort = DefaultBoolean.True;
            Columns[ColDifferent].ToolTip = CompareSR.ExcludeIncludeAll + CompareSR.DifferentRecords.ToLower();

            Columns[ColTarget].Caption = CompareSR.OnlyTarget;
            Columns[ColTarget].OptionsColumn.AllowSize = false;
            Columns[ColTarget].OptionsColumn.FixedWidth = true;            
            Columns[ColTarget].SortMode = ColumnSortMode.Custom;
            Columns[ColTarget].OptionsColumn.AllowSort = DefaultBoolean.True;
            Columns[ColTarget].ToolTip = CompareSR.ExcludeIncludeAll + CompareSR.OnlyInTargetRecords;

            Columns[ColEqual].Caption = CompareSR.IdenticalRecords;
            Columns[ColEqual].OptionsColumn.AllowSize = false;
            Columns[ColEqual].OptionsColumn.FixedWidth = true;
            Columns[ColEqual].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            Columns[ColEqual].SortMode = ColumnSortMode.Custom;
            Columns[ColEqual].OptionsColumn.AllowSort = DefaultBoolean.True;
            Columns[ColEqual].OptionsColumn.AllowEdit = false;

            Columns[ColConflict].Caption = CompareSR.ConflictRecords;
            Columns[ColConflict].OptionsColumn.AllowSize = false;
            Columns[ColConflict].OptionsColumn.FixedWidth = true;
            // The conflict count column starts hidden. relayoutColumn still sets its width but
            // subtracts it from the name space only while it is visible.
            Columns[ColConflict].Visible = false;
            Columns[ColConflict].SortMode = ColumnSortMode.Custom;
            Columns[ColConflict].OptionsColumn.AllowSort = DefaultBoolean.True;
            Columns[ColConflict].OptionsColumn.AllowEdit = false;

            // Data-only fields: Object holds the DataComparisonObject that the drawing code reads
            // for every cell, and the rest stay hidden from the user.
            Columns[ColObject].Visible = false;
            Columns[ColValidityCache].Visible = false;
            Columns[ColFilterDifferent].Visible = false;
            Columns[ColFilterSource].Visible = false;
            Columns[ColFilterTarget].Visible = false;            

            // Each group row shows its row count, formatted as "(n)" through the GroupFormat set
            // in the constructor.
            GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, string.Empty);
            GroupSummary[0].DisplayFormat = "({0})";

            // Registers the selection column and three count columns with the base view's
            // check-column handling.
            this.AddCheckColumn(this.Columns[ColCheckStatus]);
            this.AddCheckColumn(this.Columns[ColDifferent]);
            this.AddCheckColumn(this.Columns[ColSource]);
            this.AddCheckColumn(this.Columns[ColTarget]);

            // Applied after the AddCheckColumn calls, so any caption setting those calls make for
            // these three columns is overridden.
            this.Columns[ColDifferent].OptionsColumn.ShowCaption = true;
            this.Columns[ColSource].OptionsColumn.ShowCaption = true;
            this.Columns[ColTarget].OptionsColumn.ShowCaption = true;

            // Removing before adding keeps exactly one handler when columns are populated again
            // for a new data source.
            GridControl.SizeChanged -= gridSizeChanged;
            GridControl.SizeChanged += gridSizeChanged;
        }

        /// <summary>
        /// Any width change triggers a full relayout, so a single changed column is redistributed
        /// against the panel width.
        /// </summary>
        protected override void OnColumnWidthChanged(GridColumn column)
        {
            base.OnColumnWidthChanged(column);
            normalizeLayout();
        }

        /// <summary>
        /// Selection editors of this view-info type take the raw value and produce their own
        /// display text; every other editor uses the base formatting.
        /// </summary>
        protected override string GetRowCellDisplayTextCore(int rowHandle, GridColumn column, BaseEditViewInfo bev, object value, bool forGroupRow)
        {
            if (bev is AutoHeightSelectEditViewInfo)
            {
                bev.EditValue = value;
                return bev.DisplayText;
            }

            return base.GetRowCellDisplayTextCore(rowHandle, column, bev, value, forGroupRow);
        }

        #region Drawing Routine

        /// <summary>
        /// Paints a cell with an optional image and trimmed text, optionally highlighting the
        /// active filter's search text. The caller must set e.Handled afterwards, as
        /// OnCustomDrawCell does.
        /// </summary>
        protected void DrawCellWithTextAndImage(RowCellCustomDrawEventArgs e, bool isDisabled, bool drawFilterEntrances)
        {
            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);
            Image img = e.Appearance.Image;
            // width is the horizontal space taken from the text box: a scaled 4-pixel base, plus
            // the image width and, for left-aligned images, the 2-pixel image inset.
            int width = WinUtils.Scale(4);
            int imgDX = WinUtils.Scale(2);

            if (img != null)
            {
                Rectangle rect = new Rectangle(e.Bounds.Location, ImagesSize);
                rect.Offset(0, (e.Bounds.Height - ImagesSize.Height)/2);
                // Right-aligned cells get the image at the right edge, inset by imgDX; other cells
                // put it at the left with the same inset.
                if (e.Appearance.TextOptions.HAlignment == HorzAlignment.Far)
                    rect.Offset(e.Bounds.Width - (ImagesSize.Width + imgDX), 0);
                else
                {
                    rect.Offset(imgDX, 0);
                    width += imgDX;
                }

                UiUtils.DrawImage(e.Graphics, img, rect, isDisabled);
                width += ImagesSize.Width;
            }

            Rectangle textBounds = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            // Only near-aligned text is shifted right past the image. Text in all alignments is
            // narrowed by the same amount, so far-aligned text ends before a right-side image.
            if (e.Appearance.TextOptions.HAlignment == HorzAlignment.Near)
                textBounds.Offset(width, 0);
            textBounds.Width -= width;

            // Ellipsis trimming is forced so long names end with "..." instead of being cut
            // mid-glyph.
            StringFormat format = e.Appearance.GetStringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;

            bool preparedTextDrawn = false;
            // The highlighted text comes from the first %-delimited fragment of the active filter
            // string. DrawColorEntrances reports whether it drew, and plain text is drawn when it
            // did not.
            if (drawFilterEntrances && !string.IsNullOrEmpty(e.Column.View.ActiveFilterString))
            {
                string filterText = GetFilterTextToHighlight(e.Column.View.ActiveFilterString);
                preparedTextDrawn = FilterControlUtils.DrawColorEntrances(e.DisplayText, filterText, e, textBounds, format, true, false, true);
            }
            if (!preparedTextDrawn)
            {
                e.Cache.DrawString(e.DisplayText, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache),
                    textBounds, format);
            }
            
            // The focus rectangle is inflated by one pixel so it sits on the cell border rather
            // than inside the text area.
            if (this.FocusedColumn == e.Column && this.FocusedRowHandle == e.RowHandle)
            {
                var r = e.Bounds;
                r.Inflate(1, 1);
                e.Cache.Paint.DrawFocusRectangle(e.Graphics,
                r, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
            }          
        }

        /// <summary>
        /// Adjusts colors for every cell and fully draws the filter marker, empty count cells and
        /// object name cells; other cells keep their adjusted appearance and are painted by the
        /// grid.
        /// </summary>
        protected void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            // Every row is expected to carry its DataComparisonObject in the hidden Object column;
            // the casts and member accesses below depend on it.
            DataComparisonObject dco = (DataComparisonObject) GetDataRow(e.RowHandle)[ColObject];
            // A count of "0", or an empty filter cell, counts as empty text. For example, a
            // Different cell showing "0" is hatched rather than drawn as a number.
            bool isEmptyText = e.DisplayText == "0" || e.Column.FieldName == ColFilter && string.IsNullOrEmpty(e.DisplayText);
            bool isDisabled = dco.State == ComparisonState.Identical || isEmptyText;
            // Identical objects and empty cells are grayed, but selected rows keep their selection
            // colors so the text stays readable.
            if (isDisabled && !IsRowSelected(e.RowHandle))
            {
                e.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.DbhNorm4);
            }

            // Focused-cell colors override the gray set above.
            if (e.Column == FocusedColumn && e.RowHandle == FocusedRowHandle)
            {
                e.Appearance.BackColor = ServiceManager.VisualStyle.GetColor(SkinColors.DgColor1);
                e.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.DgColor2);
            }

            // The filter column draws a centered filter icon only when either side of the object
            // is filtered; otherwise it falls through to the empty-text hatching.
            if (e.Column.FieldName == ColFilter)
            {
                if (dco.IsSourceFiltered || dco.IsTargetFiltered)
                {
                    Image img = ServiceManager.Images.Images[imgFilter];
                    Rectangle r = new Rectangle(
                        e.Bounds.X + (e.Bounds.Width - img.Width)/2,
                        e.Bounds.Y + (e.Bounds.Height - img.Height)/2,
                        img.Width,
                        img.Height);
                    e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);
                    UiUtils.DrawImage(e.Graphics, img, r, isDisabled);
                    if (this.FocusedColumn == e.Column && this.FocusedRowHandle == e.RowHandle)
                    {
                        var rect = e.Bounds;
                        rect.Inflate(1, 1);
                        e.Cache.Paint.DrawFocusRectangle(e.Graphics,
                        rect, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
                    }
                    e.Handled = true;
                    return;
                }
            }

            // Empty cells are filled with a faint diagonal hatch using the fore color at alpha 30.
            // e.Handled stays false, so the grid's default painting also runs for these cells.
            if (isEmptyText)
            {
                using (var hatchBrush = new HatchBrush(HatchStyle.LightDownwardDiagonal, 
                    Color.FromArgb(30, e.Appearance.GetForeColor()), e.Appearance.GetBackColor()))
                {
                    e.Cache.FillRectangle(hatchBrush, e.Bounds);
                }

                return;
            }

            // Name cells show the icon of that side's object type in front of the name, with
            // filter highlighting enabled.
            if (e.Column.FieldName == ColSourceObject || e.Column.FieldName == ColTargetObject)
            {
                string type = e.Column.FieldName == ColSourceObject ?
                    dco.Source.ObjectType : dco.Target.ObjectType;
                e.Appearance.Image = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(type), SkinColors.DgColor1);
                DrawCellWithTextAndImage(e, isDisabled, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Draws a combined name cell: source type icon, a name, and when needed the "with" text
        /// followed by the target type icon and target name, plus a filter icon at the right edge
        /// when either side is filtered. It always marks the event as handled.
        /// </summary>
        public static void DrawNameColumnCell(DataComparisonObject dco, RowCellCustomDrawEventArgs e, bool isFullName, bool isDisabled = false)
        {
            bool isFocusedCell = e.RowHandle == e.Column.View.FocusedRowHandle && e.Column == e.Column.View.FocusedColumn;
            // The filter icon is chosen only for filtered objects; when it is present, the text
            // area is narrowed to leave room for it.
            Image imgFiltered = dco.IsSourceFiltered || dco.IsTargetFiltered ? ServiceManager.Images.GetImage(1700, SkinColors.DgColor1) : null;
            // The first %-delimited fragment of the view's filter, used to highlight matches in
            // both names.
            string filterText = GetFilterTextToHighlight(e.Column.View.ActiveFilterString);

            Rectangle rectCell = e.Bounds;
            e.Appearance.DrawBackground(e.Cache, rectCell);
            if (isFocusedCell)
            {
                Rectangle r = e.Bounds;
                r.Inflate(0, 1);
                e.Cache.Paint.DrawFocusRectangle(e.Graphics,
                r, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
            }

            // Full names or short names for each side, depending on isFullName; see GetFullName.
            string sourceName = GetFullName(dco, true, isFullName);
            string targetName = GetFullName(dco, false, isFullName);
            Image imgIntersection = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(dco.Source.ObjectType), SkinColors.DgColor1);

            // With full names and no custom mapping, the object's own Name is shown instead of the
            // source name.
            string secondName = (dco.CustomMapped || !isFullName) ? sourceName : dco.Name;
            // The arrow part appears for a custom mapping whose two names differ, or whenever
            // source and target object types differ. In the type case, the source name replaces
            // Name.
            bool showArrow = dco.CustomMapped && !string.Equals(sourceName, targetName);
            if (!showArrow && !IsObjectTypesEquals(dco))
            {
                secondName = sourceName;
                showArrow = true;
            }

            // Icon sits 2 pixels from the left and is vertically centered in the cell.
            var imgSourceRect = new Rectangle(rectCell.Left + 2, rectCell.Top + Math.Abs(rectCell.Bottom - rectCell.Top - imgIntersection.Height) / 2, imgIntersection.Width,
                                imgIntersection.Height);
            UiUtils.DrawImage(e.Graphics,
                              imgIntersection,
                              imgSourceRect,
                              isDisabled);

            // Text area starts after the icon plus M and loses 2*M in width. For a 200-pixel cell
            // and a 16-pixel icon that leaves 200 - 16 - 8 = 176 pixels.
            var textSourceRect = new Rectangle(rectCell.Left + imgIntersection.Width + M, rectCell.Top, rectCell.Width - imgIntersection.Width - M*2,
                                              rectCell.Height);

            // Reserves the filter icon's width plus M at the right of the text area; the filter
            // icon is later drawn in that reserved strip.
            if (imgFiltered != null)
            {
                textSourceRect.Width -= imgFiltered.Width + M;
            }
            var textFormat = new StringFormat
                              {
                                  Alignment = StringAlignment.Near,
                                  LineAlignment = StringAlignment.Center,
                                  Trimming = StringTrimming.EllipsisCharacter,
                                  FormatFlags = StringFormatFlags.NoWrap
                              };
            // The first name is measured so the "with" text can follow it directly; its box is the
            // measured width, clipped to the available width.
            var sourceSize = e.Cache.CalcTextSize(secondName, e.Appearance.Font,
                                                  textFormat, e.Bounds.Width);

            var textSRect = new Rectangle(textSourceRect.Left, textSourceRect.Top,
                                          Math.Min(sourceSize.ToSize().Width, textSourceRect.Width), textSourceRect.Height);

            // lasStringtXPosition tracks where the last drawn text ends, and stringWidht tracks
            // the width used so far; both are used to place and size the target part.
            int lasStringtXPosition = textSRect.Right;
            int stringWidht = textSRect.Width;
            if (string.IsNullOrEmpty(filterText))
            {
                e.Appearance.DrawString(e.Cache,
                                        secondName,
                                        textSRect,
                                        textFormat);
            }
            else
            {
                FilterControlUtils.DrawColorEntrances(secondName, filterText, e, textSRect, textFormat, true, false, true);
            }

            if (showArrow)
            {
                string withText = CompareSR.With;
                var arrowSymSize = e.Cache.CalcTextSize(withText, e.Appearance.Font,
                                                        textFormat, e.Bounds.Width);
                // The "with" text starts M after the first name and is clipped to whatever width
                // the first name left.
                var textArrowRect = new Rectangle(textSourceRect.Left + textSRect.Width + M,
                                                  textSourceRect.Top,
                                                  Math.Min(textSourceRect.Width - textSRect.Width, arrowSymSize.ToSize().Width),
                                                  textSourceRect.Height);
                lasStringtXPosition = textArrowRect.Right;

                stringWidht = stringWidht + textArrowRect.Width;
                // Drawn in the dim color unless the cell is selected, where the regular fore color
                // keeps it visible on the selection background.
                var objTypeClr = ServiceManager.VisualStyle.GetColor(SkinColors.DbhNorm4);
                var gridCellInfo = (e.Cell as GridCellInfo);
                if (gridCellInfo != null && (gridCellInfo.State & GridRowCellState.Selected) != 0)
                {
                    objTypeClr = e.Appearance.ForeColor;
                }
                e.Appearance.DrawString(e.Cache, withText, textArrowRect,
                                        e.Cache.GetSolidBrush(objTypeClr),
                                        textFormat);
                // The target icon and name are drawn only when at least an icon's width of space
                // remains after the "with" text.
                if (lasStringtXPosition + imgIntersection.Width < textSourceRect.Right)
                {
                    var imgTragetLocation = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(dco.Target.ObjectType), SkinColors.DgColor1);

                    var imgTargetRect = new Rectangle(lasStringtXPosition + M, textSourceRect.Top + Math.Abs(textSourceRect.Bottom - textSourceRect.Top - imgIntersection.Height) / 2, imgTragetLocation.Width,
                        imgTragetLocation.Height);
                    UiUtils.DrawImage(e.Graphics,
                                      imgTragetLocation,
                                      imgTargetRect,
                                      isDisabled);
                    // Target name starts after its icon plus 2*M, and its width is the text area
                    // minus an icon, 2*M and the width already used by the first name and "with"
                    // text.
                    var textTargetRect = new Rectangle(lasStringtXPosition + imgTargetRect.Width + M*2, textSourceRect.Top, textSourceRect.Width - imgIntersection.Width - M*2 - stringWidht,
                                                       textSourceRect.Height);
                    if (string.IsNullOrEmpty(filterText))
                    {
                        e.Appearance.DrawString(e.Cache,
                                        targetName,
                                        textTargetRect,
                                        textFormat);
                    }
                    else
                    {
                        FilterControlUtils.DrawColorEntrances(targetName, filterText, e, textTargetRect, textFormat, true, false, true);
                    }
                }
            }

            if (imgFiltered != null)
            {
                var r = new Rectangle(textSourceRect.Right + 2, textSourceRect.Top + Math.Abs(textSourceRect.Bottom - textSourceRect.Top - imgFiltered.Height) / 2, imgFiltered.Width,
                                     imgFiltered.Height);
                UiUtils.DrawImage(e.Graphics, imgFiltered, r, isDisabled);
            }

            // Marks the cell as painted so the grid does not draw its default content over it.
            e.Handled = true;
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Returns a display name for one side without quoting. Short names go through the shared
        /// options group with schema prefix off; full names use the object's own source or target
        /// full-name method.
        /// </summary>
        private static string GetFullName(DataComparisonObject dco, bool source, bool isFullName)
        {
            if (source)
            {
                if (!isFullName)
                {
                    return dco.GetObjectFullName(GetFullNamePurpose.NonQuotedForEditor, dco.Source, nodeObjOptionsGr, null);
                }
                else
                    return dco.GetSourceObjectFullName(GetFullNamePurpose.NonQuotedForEditor);
            }
            else
            {
                if (!isFullName)
                {
                    return dco.GetObjectFullName(GetFullNamePurpose.NonQuotedForEditor, dco.Target, nodeObjOptionsGr, null);
                }
                else
                    return dco.GetTargetObjectFullName(GetFullNamePurpose.NonQuotedForEditor);
            }
        }

        /// <summary>
        /// Builds the plain-text form of a name cell: the first name and, when the arrow part
        /// applies, CompareSR.With followed by the target name.
        /// </summary>
        public static string GetNameColumnText(DataComparisonObject dco, bool isFullName)
        {
            StringBuilder text = new StringBuilder();

            string src = GetFullName(dco, true, isFullName);
            string trg = GetFullName(dco, false, isFullName);

            // Same first-name rule as DrawNameColumnCell: Name for full names without custom
            // mapping, otherwise the source name.
            string secondName = (dco.CustomMapped || !isFullName) ? src : dco.Name;            
            bool showArrow = dco.CustomMapped;
            // Without a custom mapping, the arrow part is used when the chosen name already
            // contains the "with" text; the source name then replaces it.
            if (!showArrow)
            {
                if (secondName.Contains(CompareSR.With))
                {
                    secondName = src;
                    showArrow = true;
                }
            }

            // For short names, identical source and target names drop the arrow part. For example,
            // "EMP" on both sides with a custom mapping gives just "EMP".
            if (!isFullName)
            {
                if (string.Equals(src, trg))
                    showArrow = false;
            }
            
            text.Append(secondName);
            if (showArrow)
            {
                text.Append(CompareSR.With);
                text.Append(trg);
            }
            return text.ToString();
        }

        /// <summary>
        /// Estimates the widest name cell using the same layout rules as DrawNameColumnCell. The
        /// start value is the header caption width plus N when sorted, and each row adds icons,
        /// gaps and measured text.
        /// </summary>
        private int CalcNameColumnBestWidth(GridColumn column)
        {
            float width = 0;
            bool isGenerateObjectsFullName = NeedGenerateObjectsFullName;
            // A small off-screen bitmap provides a Graphics for text measurement without needing
            // the control's handle.
            using (Bitmap bmp = new Bitmap(10, 10))
            {
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    Font fntHeader = Appearance.HeaderPanel.Font;
                    width = gr.MeasureString(column.Caption, fntHeader).Width + (column.SortOrder != 0 ? N : 0);
                    
                    // Row index is used directly as the row handle, so rows are read in data
                    // order, capped by BestFitMaxRowCount only when it is positive.
                    int rowCount = GetRealDataRowCount(0);
                    if (BestFitMaxRowCount > 0)
                        rowCount = Math.Min(BestFitMaxRowCount, rowCount);
                    Font fntRow = Appearance.Row.Font;
                    float withWidth = gr.MeasureString(CompareSR.With, fntRow).Width;
                    
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Per row: icon allowance N plus two gaps M, that is 16 + 8 = 24 pixels,
                        // and N more when either side is filtered.
                        float curWidth = N + 2 * M;
                        DataComparisonObject dco = (DataComparisonObject) GetRowCellValue(i, column);
                        curWidth += (dco.IsSourceFiltered || dco.IsTargetFiltered) ? N : 0;
                        string sourceName = GetFullName(dco, true, isGenerateObjectsFullName);
                        string targetName = GetFullName(dco, false, isGenerateObjectsFullName);

                        // Arrow rules match GetNameColumnText, with an added arrow when object
                        // types differ, as in DrawNameColumnCell.
                        string secondName = (dco.CustomMapped || !isGenerateObjectsFullName) ? sourceName : dco.Name;
                        bool showArrow = dco.CustomMapped;
                        if (!showArrow)
                        {
                            if (secondName.Contains(CompareSR.With) || !IsObjectTypesEquals(dco))
                            {
                                secondName = sourceName;
                                showArrow = true;
                            }
                        }

                        // Short names that match on both sides with equal types drop the arrow
                        // part.
                        if (!isGenerateObjectsFullName)
                        {
                            if (string.Equals(sourceName, targetName) && IsObjectTypesEquals(dco))
                                showArrow = false;
                        }

                        // First name plus M, then, with an arrow, the "with" text, the target icon
                        // allowance N plus M, and the target name. A 60-pixel name without an
                        // arrow gives 24 + 60 + 4 = 88.
                        curWidth += gr.MeasureString(secondName, fntRow).Width + M;
                        if(showArrow)
                            curWidth += withWidth;
                        if(showArrow)
                            curWidth += N + M;
                        if(showArrow)
                            curWidth += gr.MeasureString(targetName, fntRow).Width;

                        width = Math.Max(width, curWidth);
                    }
                }
            }

            // Rounded up so the fractional measured width is never truncated.
            return Convert.ToInt32(Math.Ceiling(width));
        }

        #endregion Static methods

        /// <summary>
        /// Compares the two sides' object types; a difference forces the arrow part in the drawn
        /// name and its width estimate.
        /// </summary>
        private static bool IsObjectTypesEquals(DataComparisonObject a)
        {
            return a.Source.ObjectType == a.Target.ObjectType;
        }

        /// <summary>
        /// Returns the text between the first '%' and the next '%', or up to the end of the string
        /// if there is no second one. For "[SourceObject] Like '%emp%'" this gives "emp"; with no
        /// '%' it returns an empty string.
        /// </summary>
        private static string GetFilterTextToHighlight(string filterString)
        {
            int idx = filterString.IndexOf('%');
            if (idx < 0)
                return string.Empty;
            StringBuilder buf = new StringBuilder();
            while (++idx < filterString.Length && filterString[idx] != '%')
                buf.Append(filterString[idx]);
            string filterText = buf.ToString();

            return filterText;
        }

        #region Columns presentation

        /// <summary>
        /// Best width for a count column: the base width plus N, widened to fit the largest record
        /// count text among enabled rows whose value has a cache directory.
        /// </summary>
        private int CalcColumnBestWidth(GridColumn column)
        {
            int w = base.CalcColumnBestWidth(column) + N;
            int rowCount = GetRealDataRowCount(0);
            if (BestFitMaxRowCount > 0)
                rowCount = Math.Min(BestFitMaxRowCount, rowCount);

            long maxCount = 0;
            string maxText = string.Empty;

            for (int i = 0; i < rowCount; i++)
            {
                StatusColumnVM dco = (StatusColumnVM) GetRowCellValue(i, column);
                // Only enabled entries backed by a cache directory are read, since the count comes
                // from that value's stored records selection.
                if (dco.Enabled && !string.IsNullOrEmpty(dco.Value.CacheDirectory))
                {
                    SyncRecordsStorage storage = dco.Value.GetRecordsSelection(dco.ComparisonState);
                    if (storage.TotalCount > maxCount)
                    {
                        maxCount = storage.TotalCount;
                        // Builds the widest expected text: the count, then the selected type and
                        // the count again in parentheses, grouped per the current culture, as in
                        // "12,345 (X 12,345)".
                        maxText = string.Format(CultureInfo.CurrentCulture, "{0:N0} ({1} {2:N0})", maxCount,
                                                dco.SelectedType, maxCount);
                    }
                }
            }

            // The text is measured with the editor appearance of the first row, on a Graphics
            // created from the grid control's handle.
            RepositoryItem cellEdit = GetRowCellRepositoryItem(0, column);
            using (Graphics g = Graphics.FromHwnd(GridControl.Handle))
            {
                int maxW = cellEdit.Appearance.CalcTextSize(g, maxText, 0).ToSize().Width;
                w = Math.Max(w, maxW);
            }
            return w;
        }

        /// <summary>
        /// Owner column width from BestFitColumns, capped at 150; normalizeLayout may apply a
        /// smaller value.
        /// </summary>
        private int ownerWidth;
        /// <summary>
        /// Image index of the filter icon, set in the constructor and used for the filter column
        /// header and cells.
        /// </summary>
        int imgFilter;
        int filterWidth = 24;
        /// <summary>
        /// Unscaled starting width of each count column; normalizeLayout may shrink it down to half
        /// this value.
        /// </summary>
        int gridWidth = 130;


        /// <summary>
        /// Sets every column width for a given count-column width and owner width, splits the rest
        /// evenly between the two name columns, then adds any rounding gap to the target name
        /// column so the columns fill the column panel.
        /// </summary>
        private void relayoutColumn(int remainWidth, int ownerWidth)
        {
            // Available width is the view width minus the vertical scroll bar when it is shown.
            int totalWidth = ViewInfo.Bounds.Width;
            if (ViewInfo.VScrollBarPresence == ScrollBarPresence.Visible)
                totalWidth -= this.ScrollInfo.VScrollSize;

            int wStatusColumn = WinUtils.Scale(25);
            int wCount = WinUtils.Scale(remainWidth);
            
            Columns[ColCheckStatus].Width = wStatusColumn;
            Columns[ColSourceOwner].Width = ownerWidth;
            Columns[ColTargetOwner].Width = ownerWidth;
            Columns[ColFilter].Width = filterWidth;
            Columns[ColSource].Width = wCount;
            Columns[ColDifferent].Width = wCount;
            Columns[ColTarget].Width = wCount;
            Columns[ColEqual].Width = wCount;
            Columns[ColConflict].Width = wCount;

            // Space for names: total width minus both owners and each visible count column. With
            // 1000 pixels, owners of 150 and four visible count columns of 130, that is 1000 - 300
            // - 520 = 180.
            int remainingWidth = totalWidth - 2 * ownerWidth;
            if (Columns[ColSource].Visible)
                remainingWidth -= wCount;
            if (Columns[ColDifferent].Visible)
                remainingWidth -= wCount;
            if (Columns[ColTarget].Visible)
                remainingWidth -= wCount;
            if (Columns[ColEqual].Visible)
                remainingWidth -= wCount;
            if (Columns[ColConflict].Visible)
                remainingWidth -= wCount;
            // Each name column gets half; the source side also gives up the check column and, when
            // visible, the filter column. In the example: target 90, source 90 - 25 - 24 = 41 at
            // scale 1.
            int wName = remainingWidth/2;
            Columns[ColTargetObject].Width = wName;
            Columns[ColSourceObject].Width = wName - wStatusColumn;
            if (Columns[ColFilter].Visible)
                Columns[ColSourceObject].Width -= filterWidth;

            // Only visible, ungrouped columns take space in the column panel, so the grouped
            // Status column is left out of the sum.
            int totalColumnWidth = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].Visible && Columns[i].GroupIndex < 0)
                    totalColumnWidth += Columns[i].Width;
            }

            // Any remaining difference, positive or negative, goes to the target name column.
            if (totalColumnWidth != ViewInfo.ViewRects.ColumnPanelWidth)
            {
                int widthDiff = ViewInfo.ViewRects.ColumnPanelWidth - totalColumnWidth;
                Columns[ColTargetObject].Width += widthDiff;
            }
        }

        /// <summary>
        /// Lays out columns at the default count width, then shrinks count and owner columns when
        /// the source name column turns out narrow. Each pass reads the width produced by the one
        /// before it.
        /// </summary>
        private void normalizeLayout()
        {
            relayoutColumn(gridWidth, ownerWidth);
            // New count width is 80% of the source name width but no less than half gridWidth. A
            // 100-pixel source column gives 80, below 130, so a second pass runs; a 50-pixel one
            // gives the floor of 65.
            int newGridWidth = Math.Max(Convert.ToInt32(0.8*Columns[ColSourceObject].Width), gridWidth / 2);
            if (newGridWidth < gridWidth)
                relayoutColumn(newGridWidth, ownerWidth);
            
            // If the source name column is still narrower than the owner columns, a third pass
            // makes the owners as narrow as that column.
            int newOwnerWidth = Columns[ColSourceObject].Width;
            if (newOwnerWidth < ownerWidth)
                relayoutColumn(newGridWidth, newOwnerWidth);
        }
        #endregion

        #region Events handling

        void customDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Cells without a column or with an invalid row handle are skipped before
            // OnCustomDrawCell reads the row's comparison object.
            if (e.Column == null || !IsValidRowHandle(e.RowHandle))
                return;

            OnCustomDrawCell(e);
        }

        private void groupRowCollapsedExpanded(object sender, RowEventArgs e)
        {
            normalizeLayout();
        }

        /// <summary>
        /// Resizing the grid control changes the panel width, so all column widths are recomputed.
        /// </summary>
        void gridSizeChanged(object sender, EventArgs e)
        {
            normalizeLayout();
        }
        #endregion

    }
}
