/*
 * Lets the user pair the source table's columns with the target table's columns for one schema
 * comparison object, and writes the chosen pairs back when the dialog closes. FillColumnsGrid
 * fills the source and target combo lists from the working copy (comparisonObjectTemp). It then
 * adds one grid row per existing mapped pair, followed by one row per source column still
 * unpaired, through AddColumns, which also drops paired columns from the two unmapped lists. The
 * target editor's change handler keeps targetUnMappedColumns in step with the grid and sets each
 * row's include state from column compatibility. BeforeClose rebuilds the original object's mapped
 * sub-objects from the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils;
using Devart.Shell;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SchemaComparisonCustomColumnMappingForm : DatabaseComparisonCustomColumnMappingForm
	{
		public
        SchemaComparisonCustomColumnMappingForm (IIocContainer container)
		: 
        base (container)
		{
		}

		/// <summary>
		/// Reads the flag from the working copy, which is the object BeforeClose writes to only
		/// when it is the same instance as the original.
		/// </summary>
		protected 
        override bool
        CustomColumnMapped
		{
			get {
				return ((SchemaComparisonObject)comparisonObjectTemp).CustomMappedSubObjects;
			}
        }

        protected override string
        HelpKeyword
        {
            get
            {
                return DbHelpKeywords.SchemaComparisonColumnMappingForm;
            }
        }

		public 
        override void
        Initialize (
        IStorageComparison dataComparison, 
        IComparisonObject comparisonObject
        )
		{
			base.Initialize (dataComparison, comparisonObject);
		}

		protected 
        override void
        BeforeClose (
        )
		{
			// Nothing is written back when the dialog was cancelled or nothing was edited, so the
			// original keeps its mapping.
			if (!modified || DialogResult == DialogResult.Cancel)
				return;

			// True when the working copy is a different instance from the original.
			bool objectNotChanged = !ReferenceEquals (comparisonObjectTemp, comparisonObjectOriginal);
			var comparisonObject = comparisonObjectOriginal as SchemaComparisonObject;
			// Because modified is already known to be true here, this is true only when the
			// instances differ and the reset button is disabled, and the flag below is its
			// negation.
			var customMapped = objectNotChanged && modified && !btReset.Enabled;

			// The existing list is reused when present, so the mapping is rebuilt from the grid
			// rather than merged with old pairs.
			if (comparisonObject.MappedSubObjects == null)
				comparisonObject.MappedSubObjects = new List<IComparisonObject> ();
			else
				comparisonObject.MappedSubObjects.Clear ();
            
			comparisonObject.CustomMappedSubObjects = !customMapped;

			// Rows whose target cell holds GlossaryRes.None fail the DbColumn cast and produce no
			// mapped pair.
			for (int i = 0; i < viewColumns.RowCount; i++) {
				DataRow row = viewColumns.GetDataRow (i);
				var target = row [colTarget] as DbColumn;
                if (target != null)
                {
                    var source = (DbColumn) row[colSource];
                    // Each pair gets a fresh comparison object from the container, and the true
                    // flag passed to Initialize marks it as mapped.
                    var columnComparisonObject = container.Resolve<SchemaComparisonObject>();
                    columnComparisonObject.Initialize(source, target, true);
                    comparisonObject.MappedSubObjects.Add(columnComparisonObject);
                }
			}
			// An empty mapping is stored as null, matching the null check FillColumnsGrid makes
			// before reading it.
			if (comparisonObject.MappedSubObjects.Count == 0)
				comparisonObject.MappedSubObjects = null;
		}

		private
        void
        AddColumns (
        IComparisonObject comparisonObject,
        bool registerAsAssigned
        )
		{
			var source = comparisonObject.Source as DbColumn;
			var target = comparisonObject.Target as DbColumn;
			// The row keeps the source column's position in the working copy's source table, which
			// is -1 if the column is not found there.
			int indexOfSource = (comparisonObjectTemp.Source as IDbTable).Columns.IndexOf(source);

            if (target != null)
            {
                dtColumns.Rows.Add(new object[] { new IncludeNulableInfo(true), source, target, indexOfSource });
                // The target's entry in the combo list gets an image for how compatible the pair
                // is.
                var item = repositoryItemTarget.Items.GetItem(target);
                if (item != null)
                    item.ImageIndex = ServiceManager.Images.GetImageIndex(GetCompatibilityImage(source, target), SkinColors.Window);
            }
            else
            {
                // An unpaired source column shows GlossaryRes.None as its target and has no
                // include state.
                dtColumns.Rows.Add(new object[] { new IncludeNulableInfo(null), source, GlossaryRes.None, indexOfSource });
            }

		    // Only pairs taken from the stored mapping are removed from the unmapped lists, and
		    // columns not present there are skipped.
		    if (!registerAsAssigned)
                return;

			int index;

			index = sourceUnMappedColumns.IndexOf((IDbColumn)comparisonObject.Source);
			if (index >= 0)
				sourceUnMappedColumns.RemoveAt(index);

			index = targetUnMappedColumns.IndexOf((IDbColumn)comparisonObject.Target);
			if (index >= 0)
				targetUnMappedColumns.RemoveAt(index);
		}

		protected 
        override void
        FillColumnsGrid ()
		{
			if (ReferenceEquals(comparisonObjectTemp, null))
				return;

			// Restores the focused row after the rebuild, or the first row when focus was not on a
			// data row.
			int selectedIndex = 0;
			var comparisonObject = comparisonObjectTemp as SchemaComparisonObject;
			if (viewColumns.IsDataRow(viewColumns.FocusedRowHandle))
				selectedIndex = viewColumns.FocusedRowHandle;

			repositoryItemTarget.Items.Clear();
			repositoryItemTarget.Items.Add(CreateNoneItem());
			// Both unmapped lists start with every column of their table and lose paired columns
			// as AddColumns runs.
			sourceUnMappedColumns = new List<IDbColumn>(((IDbTable)comparisonObject.Source).Columns.Count);
			targetUnMappedColumns = new List<IDbColumn>(((IDbTable)comparisonObject.Target).Columns.Count);

			foreach (IDbColumn column in ((IDbTable)comparisonObject.Source).Columns) {
				sourceUnMappedColumns.Add(column);
				ImageComboBoxItem item = CreateColumnItem((DbColumn)column, null, true);
				repositoryItemSource.Items.Add(item);
			}

			foreach (IDbColumn column in ((IDbTable)comparisonObject.Target).Columns) {
				targetUnMappedColumns.Add(column);
				ImageComboBoxItem item = CreateColumnItem(null, (DbColumn)column, false);
				item.ImageIndex = ServiceManager.Images.GetImageIndex(70);
				repositoryItemTarget.Items.Add(item);
			}

			viewColumns.BeginUpdate ();

			try {
				dtColumns.Clear ();

				// Mapped pairs must be added first, so the loop below sees only source columns
				// left unpaired. For example, with source A, B, C, target X, Y and one pair A→X,
				// the rows are A→X, B→None, C→None, and only Y stays unmapped.
				if (comparisonObject.MappedSubObjects != null) {
					for (int i = 0; i < comparisonObject.MappedSubObjects.Count; i++) {
						IComparisonObject obj = comparisonObject.MappedSubObjects [i];
						AddColumns (obj, true);
					}
				}

				foreach (IDbColumn column in sourceUnMappedColumns) {
					var comparisonObject2 = new ComparisonObject<IDbColumn> ();
					comparisonObject2.Initialize (column, null, false);
					AddColumns (comparisonObject2, false);
				}
				
				// Marks the freshly added rows as unchanged, so they are not pending changes in
				// the table.
				dtColumns.AcceptChanges ();

				viewColumns.FocusedRowHandle = selectedIndex;
				viewColumns.SelectRow(selectedIndex);
			}
			finally {
				viewColumns.EndUpdate ();
				// Runs even if filling fails, so the view leaves update mode and the first column
				// keeps its check box.
				viewColumns.AddCheckColumn(viewColumns.Columns[0]);
			}

			base.FillColumnsGrid ();
		}

		protected 
        override void
        InitializeComponent ()
		{
			base.InitializeComponent ();

			// Fires when the user picks a target in the grid. The row's target cell still holds
			// the previous choice here, because PostEditor is called only at the end.
			repositoryItemTarget.EditValueChanged += delegate(object sender, EventArgs e) {
				var item = (ImageComboBoxEdit)sender;
				DataRow dataRow = viewColumns.GetDataRow(viewColumns.FocusedRowHandle);
				var target = (IncludeNulableInfo)dataRow[colInclude];
				var source = (DbColumn)dataRow[colSource];
				DbColumn old = null;

				// The previously chosen target is freed and put back at the front of the unmapped
				// list.
				if (dataRow[colTarget] != (object)GlossaryRes.None) {
					targetUnMappedColumns.Insert(0, (IDbColumn) dataRow[colTarget]);
				}

				// For a real column, it leaves the unmapped list, its source is no longer excluded
				// by options, and the row is included only if the pair is compatible.
				if (!ReferenceEquals(item.EditValue, GlossaryRes.None)) {
					old = (DbColumn) item.EditValue;
					targetUnMappedColumns.Remove(old);

                    if (excludedByOptionsColumnsTemp != null)
                    {
                        if (excludedByOptionsColumnsTemp.ContainsKey(source))
                            excludedByOptionsColumnsTemp.Remove(source);
                    }
                    
					var imgTarget = repositoryItemTarget.Items.GetItem(old);
					if (imgTarget != null)
						imgTarget.ImageIndex = ServiceManager.Images.GetImageIndex(GetCompatibilityImage(source, old), SkinColors.Window);

					if (IsColumnsCompatible (source, old)) {
						target.Included = true;
					} 
					else {
                        target.Included = null;
					}
				} 
				else {
				    // Choosing None clears the row's include state.
				    target.Included = null;
				    string reason;
                    if (excludedByOptionsColumnsTemp != null && excludedByOptionsColumnsTemp.TryGetValue(source, out reason))
                    {
                        excludedByOptionsColumnsTemp[source] = reason;
                    }
				}

                // Posting the editor stores the new target in the row before the include check
                // states are refreshed.
                UpdateDetails(source, old);
                viewColumns.PostEditor();
                viewColumns.UpdateCheckStates(viewColumns.Columns[colInclude]);
			};
		}
	}
}
