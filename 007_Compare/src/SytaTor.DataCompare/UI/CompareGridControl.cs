/*
 * Exposes the value under the focus of a comparison grid, and the value to diff it against, by
 * mapping the focused column to a sibling in its group of three columns; it also adds one view
 * registration to the inherited ones.
 */
using System;
using System.Runtime.CompilerServices;

using Devart.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using Devart.Common;

using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Compare
{
	public class CompareGridControl : BaseCompareGridControl
	{
		/// <summary>
		/// Field name passed to GetRowCellValue to read the focused row's ComparisonState.
		/// </summary>
		private const string ComparisonStateFieldName = "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}";

		public override SytaTor.ILobData CurrentLobValue 
		{ 
			get
			{
				GridColumn column = FocusedLOBColumn;
				return (column != null) ? GetLobData(column) : null; 
			}
		}

		/// <summary>
		/// Null when no column is focused, when a fixed or low-index column is focused, or when the
		/// row is inserted or deleted.
		/// </summary>
		public SytaTor.ILobData DiffLobData
		{
			get
			{
				GridColumn column = FocusedDiffColumn;
				return (column != null) ? GetLobData(column) : null; 
			}
		}

		private GridColumn FocusedLOBColumn
		{
			get
			{
				GridColumn gridColumn = GetFocusedColumn(); 
				if (gridColumn == null) return null;

				int index = gridColumn.View.VisibleColumns.IndexOf(gridColumn);

				// Columns at visible index 0 or 1, and fixed columns, are returned unchanged.
				// Example: FixedColumnsCount 2 gives startIndex 3. Focused index 7 gives (7-3)%3 =
				// 1, so an Insert or Change row switches to column 6. Index 6 gives offset 0, so a
				// Delete row switches to column 7. Indices below startIndex give a negative
				// remainder and match neither case.
				if (index > 1 && gridColumn.Fixed == FixedStyle.None)
				{
					int startIndex = (gridColumn.View.DataSource as VirtualDataSource).FixedColumnsCount + 1;
					ComparisonState compareRow = (ComparisonState)gridColumn.View.GetRowCellValue(gridColumn.View.FocusedRowHandle, ComparisonStateFieldName);
					if ((index - startIndex) % 3 == 1 && (compareRow == ComparisonState.Insert || compareRow == ComparisonState.Change))
						gridColumn = gridColumn.View.VisibleColumns[index - 1];
					else if ((index - startIndex) % 3 == 0 && compareRow == ComparisonState.Delete)
						gridColumn = gridColumn.View.VisibleColumns[index + 1];
				}

				return gridColumn;
			}
		}

		private GridColumn FocusedDiffColumn
		{
			get
			{
                GridColumn gridColumn = GetFocusedColumn(); 
				if (gridColumn == null) return null;

				int index = gridColumn.View.VisibleColumns.IndexOf(gridColumn);

				if (index > 1 && gridColumn.Fixed == FixedStyle.None)
				{
					int startIndex = (gridColumn.View.DataSource as VirtualDataSource).FixedColumnsCount + 1;
					// Inserted or deleted rows have no counterpart to diff, so null is returned.
					// For Change, offset 0 moves to the next column; other states keep the focused
					// one.
					switch ((ComparisonState)gridColumn.View.GetRowCellValue(gridColumn.View.FocusedRowHandle, ComparisonStateFieldName))
					{
						case ComparisonState.Insert:
						case ComparisonState.Delete:
						case ComparisonState.Delete | ComparisonState.Insert:
							return null;
						case ComparisonState.Change:
							if ((index - startIndex) % 3 == 0)
								gridColumn = gridColumn.View.VisibleColumns[index + 1];
							break;
					}
				}
				else
					return null;

				return gridColumn;
			}
		}

		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			// The base registrations stay, and the data-grid view registrator is added to them.
			collection.Add(new DataGridViewInfoRegistrator());
		}
	}
}
