/*
 * Wraps one grid column for the column list: visibility is read from the wrapped column, and each
 * subclass decides which columns SetVisible changes.
 */
using DevExpress.XtraGrid.Columns;

namespace Devart.SytaTor.Compare.UI
{
	internal partial class CompareColumnsCustomizationForm
	{
		private abstract class ColumnItem
		{
			private readonly GridColumn column;

			public bool Visible => GetColumn().Visible;

			protected ColumnItem(GridColumn column)
			{
				this.column = column;
			}

			protected GridColumn GetColumn()
			{
				return column;
			}

			public abstract void SetVisible(bool visible);
		}
	}
}
