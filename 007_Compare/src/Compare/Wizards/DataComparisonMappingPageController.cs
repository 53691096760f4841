/*
 * Drives the data-comparison version of the object mapping wizard page by specializing the generic
 * mapping controller for DataComparison and DataComparisonObject. Initialize subscribes to the
 * page's where-filter, custom-query, comparison-key and clear-filter events. Their handlers open
 * dialogs or change an object's comparison key, then set the Map flag in CompareOperations. That
 * flag lives in the wizard's controller, so it is shared with the rest of the wizard. SaveState
 * cancels a running comparison and compares the current mapper objects with those in the
 * controller's settings storage. If they differ, it also marks the mapping as changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.LanguageService;
using Devart.Shell.UI;
using Devart.SytaTor.Wizards;
using Devart.SytaTor;

namespace Devart.SytaTor.Compare.Wizards {
	public class DataComparisonMappingPageController : DatabaseComparisonMappingPageController<DataComparison, DataComparisonObject> {
		public DataComparisonMappingPageController(IIocContainer container) : base(container) { }

		protected override bool NeedGenerateObjectsFullName {
			get { return this.Comparison.NeedGenerateObjectsFullName; }
		}

		/// <summary>
		/// The value is read from and written to the DataComparisonWizard's controller rather than
		/// kept here, so later wizard steps see every flag set on this page; the cast throws if the
		/// wizard is of another type.
		/// </summary>
		protected override CompareOperationType CompareOperations {
			get { return ((DataComparisonWizard)this.ComparisonWizard).Controller.CompareOperations; }
			set { ((DataComparisonWizard)this.ComparisonWizard).Controller.CompareOperations = value; }
		}

		/// <summary>
		/// The base call runs first because it assigns Page, which the next lines cast to
		/// DataComparisonMappingPage; handlers are added each time, so a second call on the same
		/// page would subscribe them twice.
		/// </summary>
		public override void Initialize(SytaTorWizard wizard, DatabaseComparisonMappingPage page, DataComparison comparison, IMessageService messageService) {
			base.Initialize(wizard, page, comparison, messageService);
			((DataComparisonMappingPage)this.Page).WhereFilterClick += this.OnPageWhereFilterClick;
			((DataComparisonMappingPage)this.Page).CustomQueryClick += this.OnCustomQueryClick;
			((DataComparisonMappingPage)this.Page).ComparisonKeyChanging += this.HandleComparisonKeyChanging;
			((DataComparisonMappingPage)this.Page).ComparisonKeyChanged += this.OnPageComparisonKeyChanged;
			((DataComparisonMappingPage)this.Page).ClearWhereFilterClick += this.OnClearWhereFilter;
		}

		public override void SaveState() {
			if (this.Comparison.IsRunning)
				this.Comparison.Cancel();

			//if we modify filter settings for pair of objects which was removed from comparison
			//or custom mapped columns setting or some other modification
			var controller = ((DataComparisonWizard)this.ComparisonWizard).Controller;
			// Differences in filters, custom column mappings or key choices show up here as
			// unequal objects, and force a remap on the next run.
			if (!this.ComparisonObjectsEqual(this.Comparison.Mapper.ComparisonObjects, controller.ComparisonSettingsStorage.ObjectMapper.ComparisonObjects)) {
				this.CompareOperations |= CompareOperationType.Map;
				controller.IsMappingChanged = true;
			}
		}

		protected override void Remap(ResetMapType remapType) {
			this.Comparison.Remap(remapType);
		}

		protected override void Map(ResetMapType remapType) {
			this.Comparison.Map(remapType);
		}

		/// <summary>
		/// The object selected on earlier pages is handed over once and then cleared on the wizard,
		/// so a later load does not reselect it.
		/// </summary>
		protected override void LoadSavedMapping() {
			base.LoadSavedMapping();

			//select the object which was selected on previous pages
			Page.SelectedComparisonObject = (ComparisonWizard as DataComparisonWizard).SelectedObject;
			(ComparisonWizard as DataComparisonWizard).SelectedObject = null;
		}

		/// <summary>
		/// Only a successful edit sets IsMappingChanged; a cancelled edit leaves the flag as it was
		/// rather than resetting it.
		/// </summary>
		protected override bool EditColumnMapping(IComparisonObject compareObject) {
			bool result = base.EditColumnMapping(compareObject);

			if (result)
				(ComparisonWizard as DataComparisonWizard).Controller.IsMappingChanged = result;

			return result;
		}


		/// <summary>
		/// The dataComparison and wizardOptions arguments are not used; the controller always gets
		/// this page's comparison and that comparison's own Options.
		/// </summary>
		protected override CompareOperationType UpdateCompareOperations(IStorageComparison dataComparison,
		                                                                IOptionGroup etalonOptions,
		                                                                IOptionGroup wizardOptions) {
			return ((DataComparisonWizard)this.ComparisonWizard).Controller.UpdateCompareOperations(
				this.Comparison, etalonOptions, this.Comparison.Options);
		}

		/// <summary>
		/// Matches by reference on the chosen side, skipping unmapped pairs and custom-query sides,
		/// so a custom query is never reported as already mapped.
		/// </summary>
		protected override IComparisonObject FindMappedObject(IDbTable findObject, bool isSource) {
			if (findObject.ObjectType == "CustomQuery")
				return null;

			foreach (DataComparisonObject comparisonObject in this.Comparison.Result.ComparisonObjects) {
				if (comparisonObject.Unmapped)
					continue;

				IDbTable dbTable = isSource ? comparisonObject.Source : comparisonObject.Target;
				if (dbTable.ObjectType == "CustomQuery")
					continue;

				if (dbTable == findObject)
					return comparisonObject;
			}

			return null;
		}

		protected override DatabaseComparisonCustomColumnMappingForm CreateCustomColumnMappingForm(DataComparison comparison, IComparisonObject compareObject, IIocContainer container) {
			DataComparisonCustomColumnMappingForm form = this.CreateForm<DataComparisonCustomColumnMappingForm>();
			form.Initialize(comparison, (DataComparisonObject)compareObject);

			return form;
		}		

		protected override void ShowObjectMappingForm(ShowObjectMappingFormMode mode) {
			if (mode == ShowObjectMappingFormMode.Unmapped_Custom_Query && !ServiceManager.Features.IsAvailable("DataComparerCustomQuery")) {
				CompareUtils.ShowNotSupportedMessage(ServiceManager.Shell.ProductInfo, CompareSR.NotSupportedCustomQuery);
				return;
			}

			// Nothing is preselected in custom-query-only mode, when no row is selected, or in
			// Unmapped_Custom_Query mode when either side of the selected pair is already a custom
			// query; otherwise the selected pair is passed to the form.
			IComparisonObject selectedComparisonObject =
				mode == ShowObjectMappingFormMode.Custom_Query_only ||
				Page.SelectedComparisonObject == null ||
				(mode == ShowObjectMappingFormMode.Unmapped_Custom_Query &&
				 (Page.SelectedComparisonObject.Source.ObjectType == "CustomQuery" ||
				  Page.SelectedComparisonObject.Target.ObjectType == "CustomQuery"))
					? null
					: Page.SelectedComparisonObject;

			// Taken before the dialog so that, if the dialog creates the first mapping, the page's
			// loading text can be hidden afterwards.
			bool mappingIsEmptyBeforeChangingMode = this.Comparison.Mapper.ComparisonObjects == null ||  this.Comparison.Mapper.ComparisonObjects.Count == 0;

			Tracer.WriteInfoLine("MappingPage: Edit Custom queries & objects mapping.");
			using (CustomQueriesMappingForm form = CreateCustomQueryMappingForm()) {
				form.Initialize(this.Comparison, this.CustomMappingHandler, Page.SourceToTarget, selectedComparisonObject, mode, null);
				form.ShowDialog(this.Page);
			}

			UpdateToolbar();
			//if after changing mapping mode mapping is not empty now
			if (mappingIsEmptyBeforeChangingMode && this.Comparison.Mapper.ComparisonObjects != null && this.Comparison.Mapper.ComparisonObjects.Count > 0) {
				Page.HideLoadingText();
			}
		}

		protected override void UpdateToolbar() {
			// The where filter needs at least one selected row, and custom queries need an idle
			// comparison; both are disabled when either side is a CSV file.
			Page.EnableToolBarButton("biWhereFilter", Page.GridView.SelectedRowsCount != 0 && this.Comparison.SourceProvider.Type != StorageTypes.CSVFile && !(this.Comparison.TargetProvider.Type == StorageTypes.CSVFile));
			Page.EnableToolBarButton("biCustomQuery", !this.Comparison.IsRunning && this.Comparison.SourceProvider.Type != StorageTypes.CSVFile && !(this.Comparison.TargetProvider.Type == StorageTypes.CSVFile));

			base.UpdateToolbar();
		}

		/// <summary>
		/// A pair counts as valid only when none of the four blocking validity flags is set; the
		/// include check box in DataComparisonRepositoryItemIncludeEdit uses the same mask.
		/// </summary>
		protected override bool IsComparisonObjectValid(IComparisonObject comparisonObject) {
			DataComparisonObject dco = (DataComparisonObject)comparisonObject;

			return (dco.Validity & (ValidityType.TablesWithDifferentStructure | ValidityType.DifferentComparisonKeyFormat | ValidityType.IncompatibleColumns | ValidityType.TimestampColumnMapping)) == ValidityType.None;
		}

		/// <summary>
		/// The filters are copied before the dialog and compared ordinally after OK, so Map is
		/// added only when the text actually changed. Cancelling changes no flags, while the table
		/// focus is restored either way.
		/// </summary>
		private void EditWhereFilter() {
			if (ServiceManager.Features.IsAvailable("DataComparerWhereFilter")) {
				DataComparisonObject dataComparisonObject = this.Page.SelectedComparisonObject as DataComparisonObject;
				string sourceFilter = dataComparisonObject.SourceSqlFilter;
				string targetFilter = dataComparisonObject.TargetSqlFilter;

				using (FilterForm filterForm = CreateForm<FilterForm>()) {
					ILanguageService service = ServiceManager.GetService<ILanguageService>();
					filterForm.Initialize(this.Comparison, dataComparisonObject, service);
					if (filterForm.ShowDialog() == DialogResult.OK) {
						if (!string.Equals(dataComparisonObject.SourceSqlFilter, sourceFilter, StringComparison.Ordinal) ||
							!string.Equals(dataComparisonObject.TargetSqlFilter, targetFilter, StringComparison.Ordinal)) {
							if ((CompareOperations & CompareOperationType.Map) != CompareOperationType.Map) {
								this.CompareOperations |= CompareOperationType.Map;
							}
						}
					}
					this.Page.UpdateTableFocus();
				}
			} else {
				CompareUtils.ShowNotSupportedMessage(ServiceManager.Shell.ProductInfo, CompareSR.NotSupportedSqlFilter);
			}
		}

		private CustomQueriesMappingForm CreateCustomQueryMappingForm() {
			return this.CreateForm<CustomQueriesMappingForm>();
		}

		/// <summary>
		/// Two null lists are equal, but exactly one null is not. Otherwise the counts must match,
		/// and both lists are sorted by ResultObjectName so order does not matter: [A, B] and [B,
		/// A] sort to the same sequence and are then compared pair by pair.
		/// </summary>
		private bool ComparisonObjectsEqual(IList<IComparisonObject> objectsOne, IList<IComparisonObject> objectsTwo) {
			if (objectsOne == null ^ objectsTwo == null)
				return false;

			//compare each comparison object but skipping generated comparison key
			if (objectsOne != null && objectsTwo != null) {
				if (objectsOne.Count != objectsTwo.Count)
					return false;
				// ordered by compare object name lists

				objectsOne = objectsOne.OrderBy(f => ((DataComparisonObject)f).ResultObjectName).ToList();
				objectsTwo = objectsTwo.OrderBy(i => ((DataComparisonObject)i).ResultObjectName).ToList();

				for (int i = 0; i < objectsOne.Count; i++) {
					if (!this.ComparisonObjectsEqual(objectsOne[i], objectsTwo[i]))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks the mapped sides (null-ness, object type and name) and the mapping and inclusion
		/// flags, including UniqueKey, before looking at columns. Column lists are compared by
		/// count for both CompareColumns and KeyColumns, but element by element only for
		/// CompareColumns.
		/// </summary>
		private bool ComparisonObjectsEqual(IComparisonObject objectOne, IComparisonObject objectTwo) {
			var comparisonObjectOne = (DataComparisonObject)objectOne;
			var comparisonObjectTwo = (DataComparisonObject)objectTwo;

			//first check the mapping
			if (comparisonObjectOne.Source == null ^ comparisonObjectTwo.Source == null ||
				comparisonObjectOne.Target == null ^ comparisonObjectTwo.Target == null ||
				comparisonObjectOne.Source != null && comparisonObjectTwo.Source != null &&
				comparisonObjectOne.Source.ObjectType != comparisonObjectTwo.Source.ObjectType ||
				comparisonObjectOne.Target != null && comparisonObjectTwo.Target != null &&
				comparisonObjectOne.Target.ObjectType != comparisonObjectTwo.Target.ObjectType ||
				comparisonObjectOne.Source != null && comparisonObjectTwo.Source != null &&
				comparisonObjectOne.Source.Name != comparisonObjectTwo.Source.Name ||
				comparisonObjectOne.Target != null && comparisonObjectTwo.Target != null &&
				comparisonObjectOne.Target.Name != comparisonObjectTwo.Target.Name ||
				comparisonObjectOne.CustomMapped != comparisonObjectTwo.CustomMapped ||
				comparisonObjectOne.IncludeInComparison != comparisonObjectTwo.IncludeInComparison ||
				comparisonObjectOne.CanIncludeInComparison != comparisonObjectTwo.CanIncludeInComparison ||
				comparisonObjectOne.Unmapped != comparisonObjectTwo.Unmapped ||
				(comparisonObjectOne.UniqueKey != comparisonObjectTwo.UniqueKey))
				return false;

			//check the key settings (should be after mapping because it returns null if there is no mapping)
			if (comparisonObjectOne.CompareColumns.Count != comparisonObjectTwo.CompareColumns.Count ||
				comparisonObjectOne.KeyColumns.Count != comparisonObjectTwo.KeyColumns.Count)
				return false;

			// Order-sensitive: the same compare columns in a different order make the objects
			// unequal.
			for (int i = 0; i < comparisonObjectOne.CompareColumns.Count; i++) {
				if (comparisonObjectOne.CompareColumns[i] != comparisonObjectTwo.CompareColumns[i])
					return false;
			}

			return true;
		}

		/// <summary>
		/// Overwrites CompareOperations with Map alone. Choosing "Columns" switches the key first
		/// and opens the column mapping editor; if that editor returns false, the change is
		/// cancelled and the previous key restored. Choosing any other key marks the object as
		/// custom column mapped and applies the key directly.
		/// </summary>
		void HandleComparisonKeyChanging(object sender, ChangingEventArgs e) {
			var comboBox = (ComboBoxEdit)sender;
			((DataComparisonWizard)this.ComparisonWizard).Controller.CompareOperations = CompareOperationType.Map;
			var dataComparisonObject = (DataComparisonObject)comboBox.EditValue;
			// Stays empty when the key was already "Columns", which tells the cancel path there is
			// no earlier key to restore.
			string oldValue = String.Empty;

			if ((string)e.NewValue == "Columns") {
				//Column Compare
				if (dataComparisonObject.UniqueKey != "Columns") {
					oldValue = dataComparisonObject.UniqueKey;
					dataComparisonObject.SetUniqueKey("Columns", false);
				}
				if (!this.EditColumnMapping(dataComparisonObject)) {
					e.Cancel = true;
					if (oldValue.Length > 0)
						dataComparisonObject.SetUniqueKey(oldValue, false);
				}
			} else {
				dataComparisonObject.CustomColumnMapped = true;
				dataComparisonObject.SetUniqueKey((string)e.NewValue, true);
			}
		}

		/// <summary>
		/// Validity depends on the chosen key, so it is recomputed after every completed key
		/// change.
		/// </summary>
		void OnPageComparisonKeyChanged(object sender, EventArgs e) {
			this.UpdateValidity();
		}

		void OnPageWhereFilterClick(object sender, EventArgs e) {
			this.EditWhereFilter();
		}

		void OnCustomQueryClick(object sender, EventArgs e) {
			this.ShowObjectMappingForm(ShowObjectMappingFormMode.Unmapped_Custom_Query);
		}

		/// <summary>
		/// Clearing a filter changes what is compared, so a remap is requested even though no
		/// dialog is shown.
		/// </summary>
		void OnClearWhereFilter(object sender, EventArgs e)
		{
			if ((CompareOperations & CompareOperationType.Map) != CompareOperationType.Map)
			{
				this.CompareOperations |= CompareOperationType.Map;
			}
		}
	}
}
