/*
 * Edits how the source schemas of a data comparison map to target schemas, in a grid with one row
 * per source schema. Each row holds an include checkbox, the source name, the chosen target and a
 * hidden system flag. Target edits are collected in a pending dictionary keyed by source schema,
 * and AcceptChanges later writes them into the mapping data and reports the changed keys to the
 * mapping. Picking a target that another row already uses resets that other row to the
 * not-selected entry. After loading, restoring, unmapping and changing a target, a warning label
 * lists the target schemas that no row uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devart.Shell.Core.Utils;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.UI.XtraEditors;
using Devart.Shell.UI.Forms;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using DevExpress.XtraGrid.Views.Base;
using System.Globalization;
using System.Data;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataMappingOwnersControl : MappingOwnersControl
	{
		#region Private fields

		private bool _sourceToTarget;
		private IComparisonObjectMapper _dataMapping;
		/// <summary>
		/// The column indexes follow the order in which InitializeGrid adds the DataTable columns:
		/// 0 is the include checkbox and 3 is the hidden system flag. The constructor sets source
		/// and target to 1 and 2.
		/// </summary>
		protected int columnChecked = 0;
		protected int columnSystem = 3;
		private DataColumn _includedColumn;
		private DataColumn _isSystemColumn;
		private RepositoryItemCheckableEdit _includedRepositoryItem;
		/// <summary>
		/// Set by any checkbox toggle, so that AcceptChanges still applies pending work and include
		/// states when no target was edited.
		/// </summary>
		protected bool mappingIncludingChanged;
		private Dictionary<string, string> _descIncludedMapChanges = new Dictionary<string, string>();
		/// <summary>
		/// Holds the pending target choices, keyed by source schema name. Each value is a target
		/// schema name or CompareSR.OwnerNotSelected. The dictionary is cleared when a new
		/// SchemaMapping is assigned and in RestoreDefaults.
		/// </summary>
		private Dictionary<string, string> _descMapChanges = new Dictionary<string, string>(5);
		private bool _restored;
		/// <summary>
		/// Names are compared after ToUpper, so only upper-case entries can match.
		/// </summary>
		private IList<string> _excludeList;
		private readonly DStatusLabelControl _lbNotMappedSchemas;
		private bool _hideSystemSchemas;
		private IContainer components;

		#endregion Private fields

		#region Constructor

		public DataMappingOwnersControl()
		{
			columnSource = 1;
			columnTarget = 2;

			gridView.CellValueChanged += OnCellValueChanged;
			gridView.CheckChanged += OnCheckChanged;

			DTableLayoutPanel panel = new DTableLayoutPanel();
			panel.Name = "tlpContainer";
			panel.Dock = DockStyle.Fill;
			panel.Padding = Padding.Empty;
			panel.InitColumnStyles(1, new(int, ColumnStyle)[] {
						(0, new ColumnStyle(SizeType.Percent, 100))
					});
			panel.InitRowStyles(3, new(int, RowStyle)[] {
						(1, new RowStyle(SizeType.Percent, 100))
					});

			// Controls[1] is moved first, so that index 0 still refers to the base control's
			// original first child. Row 1 is the one that stretches, at 100 percent, and row 2
			// holds the warning label.
			Controls[1].Margin = Padding.Empty;
			panel.Controls.Add(Controls[1], 0, 0);
			Controls[0].Margin = Padding.Empty;
			panel.Controls.Add(Controls[0], 0, 1);

			_lbNotMappedSchemas = new DStatusLabelControl();
			{
				string str1 = "lbUnmappedSchemas";
				_lbNotMappedSchemas.Name = str1;
				_lbNotMappedSchemas.AllowHtmlString = true;
				_lbNotMappedSchemas.Kind = StatusKind.Warning;
				_lbNotMappedSchemas.Margin = new Padding(0, 8, 0, 0);
				panel.Controls.Add(_lbNotMappedSchemas, 0, 2);
			}

			Controls.Add(panel);
		}

		#endregion Constructor

		#region Properties

		public bool SourceToTarget
		{
			get { return _sourceToTarget; }
			set { _sourceToTarget = value; }
		}

		public IComparisonObjectMapper DataMapping
		{
			get { return _dataMapping; }
			set { _dataMapping = value; }
		}

		public override ISchemaMapping SchemaMapping
		{
			get { return base.SchemaMapping; }
			set
			{
				base.SchemaMapping = value;
				// Pending choices name schemas of the previous mapping, so they are dropped when
				// the mapping is replaced.
				_descMapChanges.Clear();
			}
		}

		public int TotalOwnersCount
		{
			get { return dataTable.Rows.Count; }
		}

		public int DisplayedOwnersCount
		{
			get { return gridView.RowCount; }
		}

		public IList<string> ExcludeList
		{
			get { return _excludeList; }
			set { _excludeList = value; }
		}

		public bool HideSystemSchemas
		{
			get { return _hideSystemSchemas; }
			set { _hideSystemSchemas = value; }
		}

		/// <summary>
		/// Rows without a mapping, and rows reset to not selected, carry a null Included, so the
		/// result is true as soon as any row has an include state.
		/// </summary>
		public bool HasMappedOwners
		{
			get
			{
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					if (((IncludeInfo)dataTable.Rows[i][columnChecked]).Included.HasValue)
					{
						return true;
					}
				}
				return false;
			}
		}
		public string SystemColumnName
		{
			get { return gridView.Columns[columnSystem].FieldName; }
		}
		#endregion Properties

		#region Methods

		public override void RestoreDefaults()
		{
			base.RestoreDefaults();

			if (schemaMapping == null) return;

			_descMapChanges.Clear();
			// The flag makes a later AcceptChanges with nothing pending still report every mapped
			// key as changed.
			_restored = true;
			NotMappedState();
		}

		public override void AcceptChanges()
		{
			base.AcceptChanges();
			// When nothing was edited and nothing was toggled, the mapping data is left alone.
			// Only after a restore are all mapped keys reported.
			if (_descMapChanges.Count == 0 && !mappingIncludingChanged)
			{
				if (_restored)
				{
					schemaMapping.ChangeMappingFor(new List<string>(schemaMapping.MappingData.SchemasMap.Keys));
				}
				return;
			}
			var mapData = schemaMapping.MappingData;
			// For each pending key there are three outcomes. An existing entry set to not selected
			// is removed and listed as unmapped. An existing entry set to a target has its first
			// mapping object retargeted and marked Changed. A missing entry with a target gets a
			// new single-object list. A missing entry set to not selected is ignored. For example,
			// pending {HR: HR2} with HR already mapped sets SchemasMap["HR"][0].TargetSchema to
			// HR2.
			foreach (string key in _descMapChanges.Keys)
			{
				string value = _descMapChanges[key];
				if (mapData.SchemasMap.ContainsKey(key))
				{
					if (value == CompareSR.OwnerNotSelected)
					{
						mapData.SchemasMap.Remove(key);
						mapData.UnmappedSourceSchemas.Add(key);
					}
					else
					{
						mapData.SchemasMap[key][0].TargetSchema = value;
						mapData.SchemasMap[key][0].State = SchemaMappingObjectState.Changed;
						mapData.UnmappedSourceSchemas.Remove(key);
					}
				}
				else if (value != CompareSR.OwnerNotSelected)
				{
					SchemaMappingObject map = new SchemaMappingObject(key, value);
					map.State = SchemaMappingObjectState.Changed;
					List<SchemaMappingObject> mList = new List<SchemaMappingObject>();
					mList.Add(map);
					mapData.SchemasMap.Add(key, mList);
				}
			}
			// UpdateIncludedProps may add keys to _descMapChanges, so it has to run after the
			// foreach over that dictionary has finished. It also has to run before the key list is
			// built, so that excluded schemas are reported too.
			UpdateIncludedProps();
			schemaMapping.ChangeMappingFor(new List<string>(_descMapChanges.Keys));
		}

		protected override void OnRepositoryItemTargetChanged(object repository)
		{
			ComboBoxEdit target = (ComboBoxEdit)repository;
			DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
			IncludeInfo included = (IncludeInfo)row[columnChecked];
			// The focused row becomes included when a real target is picked, and its include state
			// is cleared to null for the not-selected entry.
			included.Included = target.SelectedItem != (object)CompareSR.OwnerNotSelected ? (bool?)true : default;
			row.AcceptChanges();
			gridView.CloseEditor();
			base.OnRepositoryItemTargetChanged(repository);
			NotMappedState();
		}

		public override void LoadToControls()
		{
			base.LoadToControls();
			NotMappedState();
		}

		public override void UnmapAll()
		{
			base.UnmapAll();
			NotMappedState();
		}

		#endregion Methods

		#region Overridden Methods

		protected override void InitializeGrid()
		{
			_includedColumn = new DataColumn();
			colSource = new DataColumn();
			colTarget = new DataColumn();
			_isSystemColumn = new DataColumn();
			_includedRepositoryItem = new RepositoryItemCheckableEdit();
		
			dataTable.Locale = CultureInfo.InvariantCulture;

			_includedColumn.DataType = typeof(ICheckable);
			_isSystemColumn.DataType = typeof(bool);

			// The order of AddRange fixes the column ordinals that columnChecked, columnSource,
			// columnTarget and columnSystem index into.
			dataTable.Columns.AddRange(new DataColumn[] {
					_includedColumn,
					colSource,
					colTarget,
					_isSystemColumn});
			gridControl.DataSource = dataTable;
			gridView.PopulateColumns(dataTable);
			gridView.Columns[columnChecked].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridView.Columns[columnChecked].OptionsColumn.AllowSize = false;
			gridView.Columns[columnChecked].Width = WinUtils.Scale(20);
			gridView.Columns[columnChecked].OptionsColumn.FixedWidth = true;
			gridView.Columns[columnChecked].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			gridView.Columns[columnChecked].OptionsFilter.AllowFilter = false;
			gridView.Columns[columnChecked].OptionsColumn.ShowCaption = false;
			gridView.Columns[columnChecked].ColumnEdit = _includedRepositoryItem;
			gridView.Columns[columnChecked].ToolTip = CompareSR.ExcludeIncludeAll + GlossaryRes.Objects.ToLower();
			gridView.Columns[columnSource].Caption = GlossaryRes.Source;
			gridView.Columns[columnSource].OptionsColumn.AllowSize = true;
			gridView.Columns[columnSource].OptionsColumn.AllowEdit = false;
			gridView.Columns[columnSource].OptionsColumn.AllowFocus = true;
			gridView.Columns[columnSource].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			gridView.Columns[columnSource].OptionsFilter.AllowFilter = false;
			gridView.Columns[columnSource].OptionsColumn.ReadOnly = true;
			gridView.Columns[columnTarget].Caption = GlossaryRes.Target;
			gridView.Columns[columnTarget].OptionsColumn.AllowSize = true;
			gridView.Columns[columnTarget].OptionsColumn.AllowEdit = true;
			gridView.Columns[columnTarget].OptionsColumn.AllowFocus = true;
			gridView.Columns[columnTarget].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			gridView.Columns[columnTarget].OptionsFilter.AllowFilter = false;
			gridView.Columns[columnTarget].ColumnEdit = repositoryItemTarget;
			gridView.Columns[columnSystem].Visible = false;
			// Registers the first column as the grid's check column, so that toggles raise
			// CheckChanged.
			gridView.AddCheckColumn(gridView.Columns[columnChecked]);

			dataTable.AcceptChanges();
			if (!SourceToTarget)
			{
				gridView.Columns[columnSource].Caption = GlossaryRes.Source;
				gridView.Columns[columnTarget].Caption = GlossaryRes.Target;
				gridView.Columns[columnSystem].Caption = "isSystem";
			}
		}

		protected override void InitializeColumnIndexes()
		{
			columnSource = 1;
			columnTarget = 2;
		}

		protected override void AddGridItem(string sourceName, SchemaMappingObject schemaMappingObject)
		{
			// With no mapping object the include state is null and the target shows as not
			// selected. For example, source "sys" with an exclude list containing "SYS" gives a
			// row flagged as system.
			IncludeInfo included = new IncludeInfo(schemaMappingObject?.Included);
			string target = schemaMappingObject != null ? schemaMappingObject.TargetSchema : CompareSR.OwnerNotSelected;
			
			var isSystem = _excludeList != null && (_excludeList.Contains(sourceName.ToUpper()) || _excludeList.Contains(target.ToUpper()));
			dataTable.Rows.Add(included, sourceName, target, isSystem);
		}

		/// <summary>
		/// Copies each row's checkbox into every mapping object of its source schema. Only the
		/// Checked state counts as included. Each excluded object records its current target as
		/// pending, so that AcceptChanges reports that key.
		/// </summary>
		private void UpdateIncludedProps()
		{
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				var row = dataTable.Rows[i];
				var schemaName = row[colSource] as string;
				IList<SchemaMappingObject> schemaObjects = null;
				if (SchemaMapping.MappingData.SchemasMap.TryGetValue(schemaName, out schemaObjects))
				{
					foreach (SchemaMappingObject schemaObject in schemaObjects)
					{
						schemaObject.Included = ((IncludeInfo)row[_includedColumn]).CheckState == CheckState.Checked;
						if (!schemaObject.Included)
						{
							_descMapChanges[schemaName] = schemaObject.TargetSchema;
						}
					}
				}
			}
		}

		protected override void OnTargetQueryPopUp(object sender, CancelEventArgs e)
		{
			ComboBoxEdit repTarget = (ComboBoxEdit)sender;
			// The list is rebuilt on every popup, with not selected first and then the target
			// schemas. Excluded names are dropped only when system schemas are hidden and an
			// exclude list is set.
			repTarget.Properties.Items.Clear();
			repTarget.Properties.Items.Add(CompareSR.OwnerNotSelected);
			foreach (string schemaName in SchemaMapping.MappingData.TargetSchemas.Keys)
			{
				if ((!_hideSystemSchemas || _excludeList == null || !_excludeList.Contains(schemaName.ToUpper())))
				{
					repTarget.Properties.Items.Add(schemaName);
				}
			}
		}

		private void CellValueChange(object sender, CellValueChangedEventArgs e)
		{
			// Only edits in the target column change the pending map and the other rows. Every
			// cell change still ends in OnItemChanged.
			if (e.Column.ColumnHandle == colTarget.Ordinal)
			{
				string schemaName = (string)gridView.GetRowCellValue(e.RowHandle, colSource.ColumnName);
				string schemaState = (string)e.Value;
				_descMapChanges[schemaName] = schemaState;
				// Keeps each real target on at most one row. For example, with rows A→X and B→Y,
				// setting B to X resets A to not selected, leaving pending {B: X, A: not
				// selected}.
				if (schemaState != CompareSR.OwnerNotSelected)
				{
					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						var row = dataTable.Rows[i];
						int handle = gridView.GetRowHandle(i);
						if (handle != e.RowHandle && (string.Compare((string)row[columnTarget], schemaState) == 0))
						{
							((IncludeInfo)row[columnChecked]).Included = default(bool?);
							// For a row the view shows, SetRowCellValue raises CellValueChanged
							// again, and that second pass records the not-selected choice. For a
							// row without a valid handle, the table row and the pending map are
							// updated directly.
							if (gridView.IsValidRowHandle(handle))
							{
								gridView.SetRowCellValue(handle, gridView.Columns[columnTarget], CompareSR.OwnerNotSelected);
							}
							else
							{
								row[columnTarget] = CompareSR.OwnerNotSelected;
								_descMapChanges[(string)row[columnSource]] = CompareSR.OwnerNotSelected;
							}
						}
					}
				}
				// Refreshes the state of the check column after include flags were cleared on
				// other rows.
				gridView.UpdateCheckStates(gridView.Columns[columnChecked]);
			}
			OnItemChanged();
		}

		private void OnCheckChanged(object sender, CheckChangedEventArgs e)
		{
			mappingIncludingChanged = true;
			OnItemChanged();
		}

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			CellValueChange(sender, e);
		}

		private void NotMappedState()
		{
			// Collects the target of every row, including the not-selected text. For example, with
			// targets {A, B, C} and rows mapped to A and to not selected, the label lists B and C.
			HashSet<string> mapped = new HashSet<string>();
			foreach (DataRow row in dataTable.Rows)
			{
				mapped.Add(row[colTarget] as string);
			}

			List<string> targetNames = new List<string>(SchemaMapping.MappingData.TargetSchemas.Count);
			foreach (var targetName in SchemaMapping.MappingData.TargetSchemas.Keys)
			{
				if (!mapped.Contains(targetName))
				{
					targetNames.Add(targetName);
				}
			}
			// The label is shown only while at least one target schema is unused, and hidden
			// otherwise.
			if (targetNames.Count > 0)
			{
				_lbNotMappedSchemas.Text = string.Format(CompareSR.UnmappedSchemasMessage,
					NameGenerator.JoinNames<string>(targetNames, "<b>{0}</b>", null, 5));
				_lbNotMappedSchemas.Visible = true;
			}
			else
			{
				_lbNotMappedSchemas.Visible = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overridden Methods
	}
}
