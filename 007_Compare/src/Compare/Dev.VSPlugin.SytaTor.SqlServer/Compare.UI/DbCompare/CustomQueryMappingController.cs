/*
 * Drives a dialog in which the user pairs a source side with a target side of a data comparison.
 * Each side is either an object picked from a list or, when the custom-query feature is available,
 * a query typed into an editor. Initialize attaches the handlers and picks the starting layout.
 * UpdateButtons recomputes visibility, captions and button states after every selection, radio or
 * query change. The Map and OK buttons go through CreateCustomMapping, which validates the
 * queries, describes them against the side's provider connection and hands both sides to the
 * customMap delegate. The Validate button runs the same checks on a background task that the
 * Cancel button can cancel through the shared cts field.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Works only on controls owned by the form and the mapping control given to the constructor;
    /// no handler is attached until Initialize runs.
    /// </summary>
    public class CustomQueryMappingController
    {
        /// <summary>
        /// Names given to the two query editors in Initialize; ValidateQuery_ItemClick compares the
        /// sender form's name with SourceQuery to pick the side to check.
        /// </summary>
        protected const string SourceQuery = "SourceQuery";
        protected const string TargetQuery = "TargetQuery";
        /// <summary>
        /// Object type string that marks a comparison side as a custom query; Initialize uses it to
        /// pick query mode and to keep such objects out of the object lists.
        /// </summary>
        private const string CustomQueryObjectType = "CustomQuery";

        #region Fields

        private CompareProviderSpecifics providerSpecifics;
        /// <summary>
        /// When false, UpdateButtons swaps the source and target captions.
        /// </summary>
        private bool sourceToTarget;
        /// <summary>
        /// Optional; when set, OK and Map are enabled only if the chosen source schema is mapped to
        /// the chosen target schema.
        /// </summary>
        private ISchemaMappingData schemaMappingData;
        protected CustomQueryMappingControl customQueryMappingControl;
        protected CustomQueriesMappingForm customQueriesMappingForm;
        protected IStorageComparison comparison;
        protected CustomMappingHandler customMap;
        /// <summary>
        /// The mapping being edited. It is read only when the mode is not a new mapping, and
        /// Initialize null-checks it before taking its tables.
        /// </summary>
        protected IComparisonObject originalComparisonObject;
        /// <summary>
        /// Switched to AddCustomObject after a Map click, so later mappings are treated as new.
        /// </summary>
        protected ShowObjectMappingFormMode editMode;
        protected IIocContainer conainer;
        protected DbCustomQueryDescriber queryDescriber;
        /// <summary>
        /// Read once from the feature service. When false, the query editors and radio buttons are
        /// never wired and queryDescriber stays unresolved.
        /// </summary>
        private bool queriesSupported;
        /// <summary>
        /// Set only while a Validate-button run is in progress; btCancel_Click cancels it and
        /// OnTestClick clears it at the end.
        /// </summary>
        private CancellationTokenSource cts;

        #endregion

        #region Ctors

        public CustomQueryMappingController(
            IIocContainer container,
            CustomQueriesMappingForm customQueriesMappingForm, 
            IStorageComparison comparison, 
            CustomQueryMappingControl customQueryMappingControl,
            IComparisonObject originalComparisonObject,
            CustomMappingHandler customMap,
            ShowObjectMappingFormMode editMode)
        {
            queriesSupported = ServiceManager.Features.IsAvailable("DataComparerCustomQuery");
            if (queriesSupported)
                queryDescriber = container.Resolve<DbCustomQueryDescriber>();
            this.editMode = editMode;
            this.customQueriesMappingForm = customQueriesMappingForm;
            this.customQueryMappingControl = customQueryMappingControl;
            this.originalComparisonObject = originalComparisonObject;
            this.comparison = comparison;
            this.customMap = customMap;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must run once before the dialog is used; a second call would attach every handler again.
        /// </summary>
        public void Initialize(CompareProviderSpecifics providerSpecifics, bool sourceToTarget)
        {
            this.providerSpecifics = providerSpecifics;
            this.sourceToTarget = sourceToTarget;

            customQueriesMappingForm.btOk.Click += btOk_Click;
            customQueriesMappingForm.btMap.Click += btMap_Click;
            customQueriesMappingForm.btCancel.Click += btCancel_Click;
            customQueryMappingControl.SourceDataObjectsView.SelectionChanged += View_SelectionChanged;
            customQueryMappingControl.TargetDataObjectsView.SelectionChanged += View_SelectionChanged;

            // Without the feature, only object-to-object mapping is offered, with the query/object
            // selector panels hidden.
            if (!queriesSupported)
                AddCustomObjectMapping();
            else
            {
                customQueriesMappingForm.btValidate.Click += OnTestClick;
                customQueryMappingControl.chkUseSameQuery.CheckedChanged += QueryChanged;
                customQueryMappingControl.SourceQueryEdit.QueryChanged += QueryChanged;
                customQueryMappingControl.SourceQueryEdit.Validate += ValidateQuery_ItemClick;
                customQueryMappingControl.TargetQueryEdit.QueryChanged += QueryChanged;
                customQueryMappingControl.TargetQueryEdit.Validate += ValidateQuery_ItemClick;
                customQueryMappingControl.rbSourceDataObject.CheckedChanged += QueryChecked_CheckedChanged;
                customQueryMappingControl.rbSourceQuery.CheckedChanged += QueryChecked_CheckedChanged;
                customQueryMappingControl.rbTargetDataObject.CheckedChanged += QueryChecked_CheckedChanged;
                customQueryMappingControl.rbTargetQuery.CheckedChanged += QueryChecked_CheckedChanged;
                customQueryMappingControl.SourceQueryEdit.Name = SourceQuery;
                customQueryMappingControl.TargetQueryEdit.Name = TargetQuery;
                // && binds tighter than ||, so a side starts in query mode when adding a custom
                // query, or when editing a mapping whose side is already a query. For example,
                // editing a query-source, table-target mapping gives IsSourceQuery true and
                // IsTargetQuery false.
                customQueryMappingControl.IsSourceQuery = editMode == ShowObjectMappingFormMode.AddCustomQuery
                    || editMode == ShowObjectMappingFormMode.Edit && originalComparisonObject.Source.ObjectType == CustomQueryObjectType;
                customQueryMappingControl.IsTargetQuery = editMode == ShowObjectMappingFormMode.AddCustomQuery
                    || editMode == ShowObjectMappingFormMode.Edit && originalComparisonObject.Target.ObjectType == CustomQueryObjectType;
            }

            // Tables of the mapping being edited, passed on to the object lists below.
            IDbTable sourceTable = null;
            IDbTable targetTable = null;
            if (this.originalComparisonObject != null)
            {
                sourceTable = this.originalComparisonObject.Source as IDbTable;
                targetTable = this.originalComparisonObject.Target as IDbTable;
            }

            if (queriesSupported)
            {
                // The object-only layout is also forced when adding a custom object or when the
                // comparison has a backup.
                if (editMode == ShowObjectMappingFormMode.AddCustomObject || CompareUtils.HasComparisonBackup(comparison))
                    AddCustomObjectMapping();
            }

            // A side that is a custom query is passed to the list as null instead of the query.
            customQueryMappingControl.SourceDataObjectsView.Initialize(sourceTable != null && sourceTable.ObjectType == CustomQueryObjectType ? null : sourceTable);
            customQueryMappingControl.TargetDataObjectsView.Initialize(targetTable != null && targetTable.ObjectType == CustomQueryObjectType ? null : targetTable);

            if (editMode == ShowObjectMappingFormMode.Edit)
                customQueriesMappingForm.Text = CompareRes.CustomQueriesMappingForm_thisShort_Text;

            UpdateButtons();
        }

        /// <summary>
        /// True for both add modes; callers use it to decide whether the original mapping takes
        /// part in checks and is passed to the handler.
        /// </summary>
        public static bool NewMapping(ShowObjectMappingFormMode mode)
        {
            return mode == ShowObjectMappingFormMode.AddCustomObject || mode == ShowObjectMappingFormMode.AddCustomQuery;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// In query mode this is the editor's query, otherwise the list selection; UpdateButtons
        /// treats null as nothing chosen.
        /// </summary>
        private IDbTable SourceObject
        {
            get => customQueryMappingControl.IsSourceQuery && queriesSupported ? customQueryMappingControl.SourceQueryEdit.Query : customQueryMappingControl.SourceDataObjectsView.SelectedObject;
        }

        private IDbTable TargetObject
        {
            get => customQueryMappingControl.IsTargetQuery && queriesSupported ? customQueryMappingControl.TargetQueryEdit.Query : customQueryMappingControl.TargetDataObjectsView.SelectedObject;
        }

        public ISchemaMappingData SchemaMappingData
        {
            get => schemaMappingData;
            set => schemaMappingData = value;
        }

        #endregion Properties

        #region Implementation

        /// <summary>
        /// Hides and disables both selector panels and puts both sides into object mode. With the
        /// feature on, the lists always show unmapped objects only; without it, they do so only for
        /// new mappings.
        /// </summary>
        private void AddCustomObjectMapping()
        {
            customQueryMappingControl.pnSourceSelector.Enabled = customQueryMappingControl.pnSourceSelector.Visible = false;
            customQueryMappingControl.pnTargetSelector.Enabled = customQueryMappingControl.pnTargetSelector.Visible = false;
            var showUnmappedOnly = true;
            if (!queriesSupported)
                showUnmappedOnly = CustomQueryMappingController.NewMapping(editMode);

            customQueryMappingControl.SourceDataObjectsView.ShowUnmappedOnly = showUnmappedOnly;
            customQueryMappingControl.TargetDataObjectsView.ShowUnmappedOnly = showUnmappedOnly;

            customQueryMappingControl.IsTargetQuery = false;
            customQueryMappingControl.IsSourceQuery = false;
            customQueriesMappingForm.Text = CompareRes.CustomQueriesMappingForm_thisShort_Text;
        }

        /// <summary>
        /// Returns true at once when the feature is on. Otherwise it allows mapping when the
        /// mapping is new, when either side changed object type, or when a side now holds a
        /// different non-query object or a query whose text or name differs from the original.
        /// </summary>
        private bool CanMapObjects()
        {
            if (queriesSupported)
                return true;

            return CustomQueryMappingController.NewMapping(editMode)
                   || SourceObject.ObjectType != originalComparisonObject.Source.ObjectType
                   || TargetObject.ObjectType != originalComparisonObject.Target.ObjectType
                   || ((originalComparisonObject.Source.ObjectType == CustomQueryObjectType || !ReferenceEquals(originalComparisonObject.Source, SourceObject)) &&
                       (originalComparisonObject.Source.ObjectType != CustomQueryObjectType
                         || ((DbCustomQuery)originalComparisonObject.Source).SourceText != ((DbCustomQuery)SourceObject).SourceText
                         || originalComparisonObject.Source.Name != SourceObject.Name))
                   || ((originalComparisonObject.Target.ObjectType == CustomQueryObjectType || !ReferenceEquals(originalComparisonObject.Target, TargetObject)) &&
                       (originalComparisonObject.Target.ObjectType != CustomQueryObjectType
                         || ((DbCustomQuery)originalComparisonObject.Target).SourceText != ((DbCustomQuery)TargetObject).SourceText
                         || originalComparisonObject.Target.Name != TargetObject.Name));
        }


        /// <summary>
        /// Runs the synchronous check on a thread-pool task. Any exception, including the
        /// MessageException for an invalid query or the cancellation itself, ends in false; the
        /// message is shown only if cancellation was not requested.
        /// </summary>
        private async Task<bool> ValidateAsync(bool needCreate, SourceType sourceType, CancellationTokenSource ct)
        {
            try
            {
                var result = await Task.Run(() => Validate(needCreate, sourceType, ct.Token), ct.Token);
                return result;
            }
            catch (Exception exception)
            {
                if (!ct.Token.IsCancellationRequested)
                    ServiceManager.Messages.ShowError(customQueryMappingControl, exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Synchronous form used by Map, OK and the editors' validate command; any error is shown
        /// at once and reported as false.
        /// </summary>
        private bool Validate(bool needCreate, SourceType sourceType)
        {
            try
            {
                return Validate(needCreate, sourceType, CancellationToken.None);
            }
            catch (Exception exception)
            {
                ServiceManager.Messages.ShowError(customQueryMappingControl, exception.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Checks only the sides that are both flagged in sourceType and in query mode, throwing a
        /// MessageException that wraps the database error in a side-specific message. With Source
        /// flagged and only the target in query mode, nothing is checked and the result is true.
        /// </summary>
        private bool Validate(bool needCreate, SourceType sourceType, CancellationToken ct)
        {
            string error;
            if (customQueryMappingControl.IsSourceQuery && (sourceType & SourceType.Source) == SourceType.Source)
            {
                if (!ValidateQuery(true, needCreate, out error, ct))
                {
                    // Error text containing this code is replaced with the warning about unique
                    // column names.
                    if (error.Contains("ORA-00918"))
                        error = CompareSR.CustomQuery_UniqueColumnsWarning;
                    throw new MessageException(string.Format(CultureInfo.CurrentCulture, CompareSR.CustomQuery_QuerySourceInvalid, error));
                }
            }

            // A cancellation between the two sides returns false without checking the target.
            if (ct.IsCancellationRequested)
                return false;

            if (customQueryMappingControl.IsTargetQuery && (sourceType & SourceType.Target) == SourceType.Target)
            {
                if (!ValidateQuery(false, needCreate, out error, ct))
                {

                    if (error.Contains("ORA-00918"))
                        error = CompareSR.CustomQuery_UniqueColumnsWarning;
                    throw new MessageException(string.Format(CultureInfo.CurrentCulture, CompareSR.CustomQuery_QueryTargetInvalid, error));
                }
            }

            return true;
        }

        /// <summary>
        /// keepOpen is true for OK and false for Map. With the feature on, queries are checked with
        /// needCreate true so they are also described. A failure sets DialogResult to None, which
        /// stops an OK click from closing the form.
        /// </summary>
        private void CreateCustomMapping(bool keepOpen)
        {
            if (queriesSupported)
            {
                if (!CanMapObjects())
                    return;

                if (!Validate(true, SourceType.All))
                {
                    customQueriesMappingForm.DialogResult = DialogResult.None;
                    return;
                }
            }

            // For an edit, the original mapping is passed along; new mappings pass null.
            customMap(SourceObject, TargetObject, keepOpen, CustomQueryMappingController.NewMapping(editMode) ? null : originalComparisonObject);
            if (keepOpen)
                return;

            // After Map, each side is reset for another mapping: a query editor is cleared, or an
            // object list refreshes its mapped state.
            if (queriesSupported && customQueryMappingControl.IsSourceQuery)
                customQueryMappingControl.SourceQueryEdit.Clear();
            else
                customQueryMappingControl.SourceDataObjectsView.UpdateMapped();

            if (queriesSupported && customQueryMappingControl.IsTargetQuery)
                customQueryMappingControl.TargetQueryEdit.Clear();
            else
                customQueryMappingControl.TargetDataObjectsView.UpdateMapped();

            // Later Map clicks create new mappings instead of editing the original one.
            editMode = ShowObjectMappingFormMode.AddCustomObject;
        }

        /// <summary>
        /// Checks one side's script and name through CompareUtils and returns false with its
        /// message on failure. When needCreate is true, it also gives the side's query the
        /// connection of that side's provider and describes it.
        /// </summary>
        private bool ValidateQuery(bool isSource, bool needCreate, out string error, CancellationToken ct)
        {
            error = string.Empty;

            if (!CompareUtils.ValidateCustomQuery(comparison as DataComparison, isSource,
                CustomQueryMappingController.NewMapping(editMode) ? null : originalComparisonObject,
                isSource ? customQueryMappingControl.SourceQueryEdit.QueryScript : customQueryMappingControl.TargetQueryEdit.QueryScript,
                isSource ? customQueryMappingControl.SourceQueryEdit.QueryName : customQueryMappingControl.TargetQueryEdit.QueryName,
                ref error, ct))
                return false;

            if (!needCreate)
                return true;

            // Validate only reaches this for a side in query mode, where SourceObject or
            // TargetObject returns the editor's DbCustomQuery.
            var query = (DbCustomQuery)(isSource ? (IDbObject)SourceObject : TargetObject);
            query.ConnectionSupport = isSource
                ? ((IDatabaseMetadataProvider)((IStorageRoutine)comparison).SourceProvider).ConnectionSupport
                : ((IDatabaseMetadataProvider)((IStorageRoutine)comparison).TargetProvider).ConnectionSupport;
            return DescribeQuery(query, out error);
        }

        /// <summary>
        /// Only a DbException becomes false with its message; other exceptions propagate to the
        /// Validate callers, which show them.
        /// </summary>
        private bool DescribeQuery(DbCustomQuery query, out string error)
        {
            error = string.Empty;
            if (query == null)
                return false;

            try
            {
                queryDescriber.DescribeQuery(query);
            }
            catch(DbException exception)
            {
                error = exception.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Map and OK need both sides chosen, the schema pair allowed by schemaMappingData if it is
        /// set, and no mapped comparison object with the same source and the same target schema.
        /// For example, if a source table is already mapped into target schema dbo, choosing it
        /// again with any dbo target disables both buttons.
        /// </summary>
        protected virtual void UpdateButtons()
        {
            customQueryMappingControl.SourceDataObjectsView.Visible = !customQueryMappingControl.IsSourceQuery;
            customQueryMappingControl.TargetDataObjectsView.Visible = !customQueryMappingControl.IsTargetQuery;
            if (queriesSupported)
            {
                customQueryMappingControl.SourceQueryEdit.Visible = customQueryMappingControl.IsSourceQuery;
                customQueryMappingControl.TargetQueryEdit.Visible = customQueryMappingControl.IsTargetQuery;
                customQueryMappingControl.chkUseSameQuery.Visible = customQueryMappingControl.IsSourceQuery && customQueryMappingControl.IsTargetQuery;
            }

            customQueriesMappingForm.btValidate.Visible = customQueryMappingControl.IsSourceQuery || customQueryMappingControl.IsTargetQuery;
            // Validate is enabled only when the feature is on and every side in query mode has a
            // non-empty script.
            customQueriesMappingForm.btValidate.Enabled = (customQueryMappingControl.IsSourceQuery || customQueryMappingControl.IsTargetQuery) 
                            && queriesSupported
                            && (!customQueryMappingControl.IsSourceQuery || !string.IsNullOrEmpty(customQueryMappingControl.SourceQueryEdit.QueryScript)) 
                            && (!customQueryMappingControl.IsTargetQuery || !string.IsNullOrEmpty(customQueryMappingControl.TargetQueryEdit.QueryScript));

            customQueriesMappingForm.btOk.Enabled = customQueriesMappingForm.btMap.Enabled =
                            SourceObject != null && TargetObject != null
                            && (schemaMappingData == null || (
                                schemaMappingData.SchemasMap.ContainsKey(SourceObject.SchemaName)
                                && schemaMappingData.SchemasMap[SourceObject.SchemaName].Any(a => a.TargetSchema == TargetObject.SchemaName)))
                            && comparison.Mapper.ComparisonObjects.Where(a => !a.Unmapped && a.Source.Equals(SourceObject) && (a.Target.SchemaName != null && a.Target.SchemaName.Equals(TargetObject.SchemaName))).Count() == 0;


            // Cancel reads as Close when OK is disabled.
            customQueriesMappingForm.btCancel.Text = customQueriesMappingForm.btOk.Enabled ? CompareSR.Form_btCancel_Text : CompareSR.Form_btCancel_CloseText;

            ISchemaMappingProvider schemaMappingProvider = this.comparison as ISchemaMappingProvider;
            if (schemaMappingProvider != null)
                providerSpecifics.GetDatabasesCount(schemaMappingProvider, true);

            var sourceDatabaseCaption =  customQueryMappingControl.IsSourceQuery ? CompareSR.CustomObjectMappingForm_SourceObject : CompareSR.CustomObjectMappingForm_SourceObjects;

            if (schemaMappingProvider != null)
                providerSpecifics.GetDatabasesCount(schemaMappingProvider, false);

            var targetDatabaseCaption = customQueryMappingControl.IsTargetQuery ? CompareSR.CustomObjectMappingForm_TargetObject : CompareSR.CustomObjectMappingForm_TargetObjects;

            // When sourceToTarget is false, the control's source side shows the target caption and
            // its target side shows the source caption.
            if (sourceToTarget)
            {
                customQueryMappingControl.SourceCaption = sourceDatabaseCaption;
                customQueryMappingControl.TargetCaption = targetDatabaseCaption;
            }
            else
            {
                customQueryMappingControl.SourceCaption = targetDatabaseCaption;
                customQueryMappingControl.TargetCaption = sourceDatabaseCaption;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the editor toolbar's validate command. The bar's form name is the editor name
        /// set in Initialize, and any name other than SourceQuery checks the target. Only the
        /// script is checked here (needCreate false).
        /// </summary>
        private void ValidateQuery_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!(sender is BarManager bar) || bar.Form == null || string.IsNullOrEmpty(bar.Form.Name))
                return;

            if(Validate(false, bar.Form.Name == SourceQuery ? SourceType.Source : SourceType.Target))
                ServiceManager.Messages.ShowInformation(customQueryMappingControl, CompareSR.CustomQuery_Validated);
        }

        private void View_SelectionChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Bolds the checked radio button. If the same-query option is on while the source is in
        /// object mode and the target in query mode, the option is switched off and the method
        /// returns before UpdateButtons.
        /// </summary>
        private void QueryChecked_CheckedChanged(object sender, EventArgs e)
        {
            var control = (CheckEdit)sender;
            control.Font = control.Checked ? VisualStyleConstants.FontUIBold : VisualStyleConstants.FontUI;
            if (customQueryMappingControl.UseSameQuery && !customQueryMappingControl.IsSourceQuery && customQueryMappingControl.IsTargetQuery)
            {
                customQueryMappingControl.UseSameQuery = false;
                return;
            }

            UpdateButtons();
        }

        /// <summary>
        /// With the same-query option on, copies the source name and script into the target editor,
        /// which is disabled, and scrolls it to the top. The handler is detached from the target
        /// editor during the copy, so setting its script cannot re-enter this handler through its
        /// QueryChanged event, and is attached again afterwards.
        /// </summary>
        private void QueryChanged(object sender, EventArgs e)
        {
            var query = customQueryMappingControl.SourceQueryEdit.QueryControl;

            ITextEditor customQueryTextControl = customQueryMappingControl.TargetQueryEdit.QueryControl;
            customQueryMappingControl.TargetQueryEdit.QueryChanged -= QueryChanged;

            customQueryMappingControl.TargetQueryEdit.SetEditorEnable(!customQueryMappingControl.UseSameQuery);
            if (customQueryMappingControl.UseSameQuery)
            {
                customQueryMappingControl.TargetQueryEdit.QueryName = customQueryMappingControl.SourceQueryEdit.QueryName;
                customQueryMappingControl.TargetQueryEdit.QueryScript = customQueryMappingControl.SourceQueryEdit.QueryScript;

                customQueryTextControl.SetScrollPosition(false, 0);
                customQueryTextControl.SetScrollPosition(true, 0);
            }

            customQueryMappingControl.TargetQueryEdit.QueryChanged += QueryChanged;

            UpdateButtons();
        }

        /// <summary>
        /// Shows a wait overlay and disables the buttons and control while both sides are checked
        /// without being described. The overlay is closed and the result message shown only when no
        /// cancel was requested; the buttons are re-enabled and recomputed either way.
        /// </summary>
        private async void OnTestClick(object sender, EventArgs e)
        {
            cts = new CancellationTokenSource();
            var handle = WaitOverlayControl.Show(customQueryMappingControl, WaitOverlayType.Default);
            SetProgressButtonsState(false);
            var res = await ValidateAsync(false, SourceType.All, cts);
            if (!cts.Token.IsCancellationRequested)
            {
                WaitOverlayControl.Close(ref handle);
                if(res)
                    ServiceManager.Messages.ShowInformation(customQueryMappingControl, customQueryMappingControl.IsSourceQuery && customQueryMappingControl.IsTargetQuery 
                            ? CompareSR.CustomQuery_BothValidated : CompareSR.CustomQuery_Validated);
            }
            SetProgressButtonsState(true);
            UpdateButtons();
            cts = null;
        }

        private void SetProgressButtonsState(bool state)
        {
            // OK, Validate, Map and the whole control share one state; the UpdateButtons call that
            // follows restores the finer rules.
            customQueriesMappingForm.btOk.Enabled = customQueriesMappingForm.btValidate.Enabled = customQueriesMappingForm.btMap.Enabled = customQueryMappingControl.Enabled = state;
        }

        /// <summary>
        /// Only signals a running validation; does nothing when none is running.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            cts?.Cancel();
        }

        /// <summary>
        /// Creates the mapping, resets the editors and lists for another mapping, then recomputes
        /// the buttons for the emptied sides.
        /// </summary>
        private void btMap_Click(object sender, EventArgs e)
        {
            CreateCustomMapping(false);
            UpdateButtons();
        }

        /// <summary>
        /// Passes keepOpen true, so the editors and lists are not reset after the mapping is handed
        /// over.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            CreateCustomMapping(true);
        }

        #endregion Events
    }
}
