/*
 * Lists marked columns of a grid view in a checked list and applies the user's checks back to the
 * grid. Filling builds one item per marked column, paired or single-side by the mode fixed at
 * construction, with visible items placed before hidden ones. Applying sets each item's visibility
 * inside an update batch and then moves every visible column back to its absolute position.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Devart.SytaTor;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare.UI
{
	internal partial class CompareColumnsCustomizationForm : FormCustomizeColumns
	{
		private readonly bool singleSideMode;

		private readonly ComparisonState comparisonState;

		public CompareColumnsCustomizationForm(ColumnView view, bool baseFlag, bool singleSideMode, ComparisonState comparisonState)
			: base(view, baseFlag)
		{
			this.singleSideMode = singleSideMode;
			this.comparisonState = comparisonState;
		}

		protected override void FillItems(bool flag)
		{
			((BaseCheckedListBoxControl)base.CheckedColumns).Items.Clear();
			List<ColumnItem> list = new List<ColumnItem>(base.View.Columns.Count);
			// Count - 1 leaves the view's last column out of both scanning and reordering.
			for (int num = 0; num < base.View.Columns.Count - 1; num++)
			{
				GridColumn gridColumn = base.View.Columns[num];
				// Only columns whose caption equals this marker string get an item.
				if (!(gridColumn.Caption == "90bdf650-6bb8-425d-9e61-b5f89825b137"))
				{
					continue;
				}
				ColumnItem columnItem = ((!singleSideMode) ? ((ColumnItem)new PairedColumnItem(gridColumn)) : ((ColumnItem)new SideColumnItem(gridColumn, comparisonState)));
				if (columnItem.Visible)
				{
					((BaseCheckedListBoxControl)base.CheckedColumns).Items.Add(columnItem, columnItem.Visible);
				}
				else
				{
					// Hidden items are held back so they follow all visible ones in the list.
					list.Add(columnItem);
				}
			}
			foreach (ColumnItem item in list)
			{
				((BaseCheckedListBoxControl)base.CheckedColumns).Items.Add(item, item.Visible);
			}
		}

		protected override void ApplyChanges()
		{
			base.View.BeginUpdate();
			try
			{
				foreach (CheckedListBoxItem item in ((BaseCheckedListBoxControl)base.CheckedColumns).Items)
				{
					((ColumnItem)item.Value).SetVisible(item.CheckState == CheckState.Checked);
				}
				for (int num = 0; num < base.View.Columns.Count - 1; num++)
				{
					GridColumn gridColumn = base.View.Columns[num];
					if (gridColumn.Visible && gridColumn.VisibleIndex != gridColumn.AbsoluteIndex)
					{
						gridColumn.VisibleIndex = gridColumn.AbsoluteIndex;
					}
				}
			}
			finally
			{
				// This runs even if a SetVisible call throws, so the update batch is always
				// closed.
				base.View.EndUpdate();
			}
		}
	}
}
