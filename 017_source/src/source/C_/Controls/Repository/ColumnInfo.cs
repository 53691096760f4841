/*
 * Takes a snapshot of a grid column's width, grouping, filter, sort settings and visible position.
 * The snapshot can be compared with another one, or written back onto a column with the same field
 * name. The Update overloads all lead to the three-argument form, which does the work.
 */
namespace Devart.Shell.Controls
{
    using Devart.Shell.Common.Utils;
    using DevExpress.Data;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;

    public class ColumnInfo
    {
        private int width;
        private ColumnFilterInfo filterInfo;
        private ColumnFilterMode filterMode;
        private ColumnSortMode sortMode;
        private ColumnSortOrder sortOrder;
        private bool grouped;
        private readonly string fieldName;
        private readonly int sortIndex;
        private int visibleIndex;
        private readonly System.Type type;

        public ColumnInfo(GridColumn c)
        {
            this.fieldName = c.FieldName;
            this.width = c.Width;
            // A GroupIndex of -1 means the column is not grouped.
            this.grouped = c.GroupIndex > -1;
            this.filterInfo = new ColumnFilterInfo(
                c.FilterInfo.Type, (object)c.FilterInfo.Value, c.FilterInfo.FilterCriteria, c.FilterInfo.DisplayText);
            this.filterMode = c.FilterMode;
            // Holds the group index when the column is grouped and the sort index otherwise. It is
            // compared in EqualsTo but never written back by Update.
            this.sortIndex = this.grouped ? c.GroupIndex : c.SortIndex;
            this.sortMode = c.SortMode;
            this.sortOrder = c.SortOrder;
            this.VisibleIndex = c.VisibleIndex;
            this.type = c.ColumnType;
        }

        public string Name
        {
            get { return this.fieldName; }
        }

        public int SortIndex
        {
            get { return this.sortIndex; }
        }

        public int VisibleIndex
        {
            get { return this.visibleIndex; }
            set { this.visibleIndex = value; }
        }

        public System.Type ColumnType
        {
            get { return this.type; }
        }

        public bool Update(GridColumn c)
        {
            return this.Update(c, false);
        }

        public bool Update(GridColumn c, bool ignoreVisibleIndex)
        {
            return this.Update(c, ignoreVisibleIndex, false);
        }

        /// <summary>
        /// Returns false and changes nothing when the field names differ. Otherwise it applies the
        /// snapshot and returns true.
        /// </summary>
        public bool Update(GridColumn c, bool ignoreVisibleIndex, bool ignoreGroupIndex)
        {
            if (c.FieldName != this.Name)
            {
                return false;
            }

            c.Width = this.width;
            // Grouping is only ever added here, never removed, and ignoreGroupIndex skips it.
            if (!ignoreGroupIndex && this.grouped)
            {
                c.Group();
            }

            if (c.OptionsFilter.AllowFilter)
            {
                c.FilterInfo = this.filterInfo;
                // The stored filter is handed over once. A later Update on a filterable column
                // therefore assigns null, and EqualsTo then treats the filter as absent.
                this.filterInfo = null;
                if (c.FilterMode != this.filterMode)
                {
                    c.FilterMode = this.filterMode;
                }
            }
            else if (c.FilterInfo != null)
            {
                c.FilterInfo = null;
            }
            // Sorting is restored unless AllowSort is explicitly False; Default counts as allowed.
            if (c.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False)
            {
                c.SortMode = this.sortMode;
                c.SortOrder = this.sortOrder;
            }
            if (!ignoreVisibleIndex)
            {
                c.VisibleIndex = this.VisibleIndex;
            }
            return true;
        }

        /// <summary>
        /// Every captured field must match, and the visible index is skipped when
        /// ignoreVisibleIndex is set. Two filters match through Equals when both exist, and only
        /// when both are null otherwise.
        /// </summary>
        public bool EqualsTo(ColumnInfo columnInfo, bool ignoreVisibleIndex)
        {
            var result = columnInfo.Name == this.Name &&
                         columnInfo.width == this.width &&
                         columnInfo.grouped == this.grouped &&
                         columnInfo.filterMode == this.filterMode &&
                         columnInfo.SortIndex == this.SortIndex &&
                         columnInfo.sortMode == this.sortMode &&
                         columnInfo.sortOrder == this.sortOrder &&
                         (ignoreVisibleIndex || columnInfo.VisibleIndex == this.VisibleIndex) &&
                         columnInfo.ColumnType == this.ColumnType;
            
            if (result)
            {
                if (this.filterInfo != null && columnInfo.filterInfo != null)
                {
                    result = columnInfo.filterInfo.Equals(this.filterInfo);
                }
                else
                {
                    result = this.filterInfo == columnInfo.filterInfo;
                }
            }

            return result;
        }

        public override string ToString()
        {
            return this.Name + " " + this.VisibleIndex;
        }
    }
}
