/*
 * These are two column-list items backed by a grid column whose Tag holds a two-element array,
 * with the source column first and the target second. The paired item shows and hides both sides
 * together, and the side item touches only the side chosen by the comparison state.
 */
using DevExpress.XtraGrid.Columns;
using Devart.SytaTor;

namespace Devart.SytaTor.Compare.UI
{
	internal partial class CompareColumnsCustomizationForm
	{
		private class PairedColumnItem : ColumnItem
		{
			private GridColumn sourceColumn;

			private GridColumn targetColumn;

			private string caption;

			public PairedColumnItem(GridColumn column)
				: base(column)
			{
				GridColumn[] array = (GridColumn[])(object)column.Tag;
				sourceColumn = array[0];
				targetColumn = array[1];
				// For fields ID and Code the caption is "ID | Code".
				caption = sourceColumn.FieldName + " | " + targetColumn.FieldName;
			}

			public override void SetVisible(bool visible)
			{
				GridColumn gridColumn = GetColumn();
				sourceColumn.Visible = (targetColumn.Visible = visible);
				gridColumn.Visible = visible;
			}
			public override string ToString()
			{
				return caption;
			}
		}

		private class SideColumnItem : ColumnItem
		{
			private GridColumn sideColumn;

			private string caption;

			public SideColumnItem(GridColumn column, ComparisonState state)
				: base(column)
			{
				GridColumn[] columns = (GridColumn[])(object)column.Tag;
				// Any state other than OnlyInSource picks the target column.
				sideColumn = ((state == ComparisonState.OnlyInSource) ? columns[0] : columns[1]);
				GridColumn otherColumn = ((state == ComparisonState.OnlyInSource) ? columns[1] : columns[0]);
				// Equal names collapse to one, so ID and ID give "ID", while ID and Key give "ID /
				// Key".
				caption = ((sideColumn.FieldName.Equals(otherColumn.FieldName)) ? sideColumn.FieldName : $"{sideColumn.FieldName} / {otherColumn.FieldName}");
			}

			public override void SetVisible(bool visible)
			{
				GetColumn().Visible = (sideColumn.Visible = visible);
			}
			public override string ToString()
			{
				return caption;
			}
		}
	}
}
