/*
 * Runs a wizard page that maps source database objects to target objects before a comparison.
 * Derived classes supply the actual mapping, remapping, lookup and mapping forms. Initialize must
 * run first: it stores the wizard, comparison and message service, subscribes to the comparison's
 * Done, Progress, Error and Failed events, and wires the page's toolbar and grid events to
 * handlers here. Load reads the pending CompareOperations flags and either shows the saved mapping
 * or starts mapping; when Done fires, OnCompleteMapping fills the grid. User edits set
 * CompareOperations to GridRebuild, and Dispose detaches events and cancels a run if the wizard
 * was aborted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.AsyncOperation;
using Devart.Shell.Controls;
using Devart.Shell.UI;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
    /// <summary>
    /// TComparison must derive from DatabaseComparison of TCompObject, so the casts to that base
    /// type in this class always succeed for a non-null comparison.
    /// </summary>
    public abstract class DatabaseComparisonMappingPageController<TComparison, TCompObject> where TComparison : DatabaseComparison<TCompObject> where TCompObject : class, IComparisonObject
    {
        private IMessageService _messageService;
        /// <summary>
        /// Set when the user picks Ignore All Errors, so later describe errors continue without
        /// asking. StartMapping resets it, so each mapping run asks again at its first error.
        /// </summary>
        private bool _questionAsked;
        /// <summary>
        /// Snapshot of the comparison options. It is cloned on the first load and overwritten with
        /// the current options on every load, so UpdateCompareOperations only sees changes made
        /// since the previous load.
        /// </summary>
        private IOptionGroup _etalonOptions;
        private CustomMappingHandler _customMappingHandler;
        private IIocContainer _container;

        private TComparison _comparison;

        private DatabaseComparisonMappingPage _page;

        private SytaTorWizard _comparisonWizard;

        /// <summary>
        /// Copied to Page.ViewObjectsFullName in Initialize.
        /// </summary>
        protected abstract bool NeedGenerateObjectsFullName { get; }

        /// <summary>
        /// Bit flags for pending work. OnCompleteMapping clears Map and MapNoReset after a
        /// successful run. Several handlers assign GridRebuild outright, which drops any other
        /// pending flags.
        /// </summary>
        protected abstract CompareOperationType CompareOperations { get; set; }

        protected abstract void Remap(ResetMapType remapType);

        protected abstract void Map(ResetMapType remapType);

        /// <summary>
        /// Called only from OnLoadingDialogHandler, and only once an etalon snapshot exists, that
        /// is, from the second load on.
        /// </summary>
        protected abstract CompareOperationType UpdateCompareOperations(IStorageComparison dataComparison, IOptionGroup etalonOptions, IOptionGroup wizardOptions);

        protected abstract IComparisonObject FindMappedObject(IDbTable findObject, bool isSource);

        protected abstract DatabaseComparisonCustomColumnMappingForm CreateCustomColumnMappingForm(TComparison comparison, IComparisonObject compareObject, IIocContainer container);

        protected abstract void ShowObjectMappingForm(ShowObjectMappingFormMode mode);

        protected IIocContainer Container
        {
            get
            {
                return this._container;
            }
            private set
            {
                this._container = value;
            }
        }

        /// <summary>
        /// Created on first access and reused after that; its callback is VisitTables.
        /// </summary>
        protected CustomMappingHandler CustomMappingHandler
        {
            get
            {
                if (this._customMappingHandler == null)
                    this._customMappingHandler = new CustomMappingHandler(this.VisitTables);
                return this._customMappingHandler;
            }
        }

        protected TComparison Comparison
        {
            get
            {
                return this._comparison;
            }
            private set
            {
                this._comparison = value;
            }
        }

        protected DatabaseComparisonMappingPage Page
        {
            get
            {
                return this._page;
            }
            private set
            {
                this._page = value;
            }
        }

        protected SytaTorWizard ComparisonWizard
        {
            get
            {
                return this._comparisonWizard;
            }
            private set
            {
                this._comparisonWizard = value;
            }
        }

        public DatabaseComparisonMappingPageController(IIocContainer container)
        {
            this.Container = container;
        }

        /// <summary>
        /// Passing true attaches the four comparison handlers and false detaches them. Initialize
        /// calls it with true and Dispose calls it with false through Unsubscribe, so calls should
        /// stay paired to avoid duplicate handlers. Comparison must already be set.
        /// </summary>
        public void SubscribeComparer(bool subscribe)
        {
            if (subscribe)
            {
                Comparison.Done += new EventHandler<AsyncOperationEventArgs>(this.OnComparacionDone);
                ((DatabaseComparison<TCompObject>)Comparison).Progress += new System.EventHandler<Devart.SytaTor.ProgressEventArgs>(this.OnComparisonComparerProgress);
                ((DatabaseComparison<TCompObject>)Comparison).Error += new System.EventHandler<ComparisonErrorEventArgs>(this.OnComparisonComparerError);
                ((DatabaseComparison<TCompObject>)Comparison).Failed += new System.EventHandler<Devart.Shell.AsyncExceptionEventArgs>(this.OnComparisonDescribeFailed);
            }
            else
            {
                Comparison.Done -= new EventHandler<AsyncOperationEventArgs>(this.OnComparacionDone);
                ((DatabaseComparison<TCompObject>)Comparison).Progress -= new System.EventHandler<Devart.SytaTor.ProgressEventArgs>(this.OnComparisonComparerProgress);
                ((DatabaseComparison<TCompObject>)Comparison).Error -= new System.EventHandler<ComparisonErrorEventArgs>(this.OnComparisonComparerError);
                ((DatabaseComparison<TCompObject>)Comparison).Failed -= new System.EventHandler<Devart.Shell.AsyncExceptionEventArgs>(this.OnComparisonDescribeFailed);
            }
        }

        /// <summary>Initializes a mapping page.</summary>
        /// <param name="wizard">An object of the <see cref="T:Devart.Shell.Wizards.IWizard"></see> type, representing a wizard.</param>
        /// <param name="page">An object of the <see cref="T:Devart.SytaTor.Compare.Wizards.DatabaseComparisonMappingPage"></see> type, representing a mapping page.</param>
        /// <param name="comparison">An object of one of the comparison component types.</param>
        /// <param name="messageService">An <see cref="T:Devart.Shell.IMessageService"></see> object, which is used to display messages.</param>
        public virtual void Initialize(SytaTorWizard wizard, DatabaseComparisonMappingPage page, TComparison comparison, IMessageService messageService)
        {
            this.ComparisonWizard = wizard;
            this.Comparison = comparison;
            this._messageService = messageService;
            this.SubscribeComparer(true);
            this.Page = page;
            this.Page.ViewObjectsFullName = this.NeedGenerateObjectsFullName;
            this.Page.MapColumns += new EventHandler(this.OnMapColumns);
            // Takes the mapping direction from the comparison, and falls back to source-to-target
            // when the comparison is null.
            this.Page.SourceToTarget = ((DatabaseComparison<TCompObject>)comparison != null ? ((DatabaseComparison<TCompObject>)comparison).SourceToTargetDirection : true);
            this.Page.Refresh += new EventHandler(this.OnRefresh);
            this.Page.ResetClick += new EventHandler(this.OnReset);
            this.Page.MapTablesClick += new EventHandler(this.OnMapClick);
            this.Page.UnMapTablesClick += new EventHandler(this.OnUnMapTablesClick);
            this.Page.UnMapAllInvalidClick += new EventHandler(this.OnUnMapAllInvalidClick);
            this.Page.UnMapAllButThisClick += new EventHandler(this.OnUnMapAllButThisClick);
            this.Page.ObjectMapClick += new EventHandler(this.OnObjectMapClick);
            this.Page.GridView.CheckChanged += new System.EventHandler<Devart.Shell.Controls.CheckChangedEventArgs>(this.OnGridChecked);
            this.Page.GridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        }

        /// <summary>
        /// Works out which operations Load must perform. On the first call there is no snapshot
        /// yet, so it clones the options and returns the stored CompareOperations. Later calls let
        /// the derived class derive the operations from the old snapshot and the current options.
        /// In both cases the snapshot is then overwritten with the current options.
        /// </summary>
        private CompareOperationType OnLoadingDialogHandler()
        {
            CompareOperationType compareOperations;
            if (this._etalonOptions != null)
            {
                compareOperations = this.UpdateCompareOperations((IStorageComparison)Comparison, this._etalonOptions, Comparison.Options);
            }
            else
            {
                this._etalonOptions = ((ICloneable)Comparison.Options).Clone() as IOptionGroup;
                compareOperations = this.CompareOperations;
            }
            Comparison.Options.CopyTo(this._etalonOptions);
            return compareOperations;
        }

        /// <summary>
        /// LoadState always runs, but nothing else happens while a comparison is already running.
        /// Work continues only when reload is requested or the Map or MapNoReset flag is pending.
        /// Example: with only MapNoReset pending and Mapper.MappingDone true, remapOnly is true and
        /// Remap is called. With Map pending, remapOnly is false and Map is called.
        /// </summary>
        public void Load(bool reload)
        {
            Page.LoadState(reload, (IStorageComparison)this.Comparison);
            if (((DatabaseComparison<TCompObject>)Comparison).IsRunning)
                return;
            CompareOperationType compareOperationType = this.OnLoadingDialogHandler();
            bool flag = reload || (compareOperationType & CompareOperationType.Map) == CompareOperationType.Map || (compareOperationType & CompareOperationType.MapNoReset) == CompareOperationType.MapNoReset;
            if (!flag)
                return;
            ResetMapType remapType = ResetMapType.BestMatches;
            bool remapOnly = ((compareOperationType & CompareOperationType.Map) == CompareOperationType.None && Comparison.Mapper.MappingDone);
            // A modified wizard switches the reset kind from BestMatches to Common.
            if ((bool)ComparisonWizard.GetProperty("Modified"))
                remapType = ResetMapType.Common;
            // Reaching this point with no operations means reload was requested. If the mapper
            // already holds a finished mapping, that mapping is shown instead of mapping again,
            // and flag is cleared so StartMapping is skipped.
            if (compareOperationType == CompareOperationType.None && Comparison.Mapper.ComparisonObjects.Count > 0 && Comparison.Mapper.MappingDone)
            {
                try
                {
                    this.LoadSavedMapping();
                }
                finally
                {
                    flag = false;
                }
            }
            if (!flag)
                return;
            this.StartMapping(remapOnly, remapType);
        }

        /// <summary>
        /// Cancels a running comparison and adds GridRebuild to the pending flags without clearing
        /// the others.
        /// </summary>
        public virtual void SaveState()
        {
            if (Comparison.IsRunning)
                Comparison.Cancel();
            this.CompareOperations |= CompareOperationType.GridRebuild;
        }

        /// <summary>
        /// Returns at once when Comparison is already null, so a second call does nothing. A
        /// running comparison is cancelled only when the wizard was aborted.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if ((DatabaseComparison<TCompObject>)this.Comparison == null)
                return;
            if (Comparison.IsRunning && ComparisonWizard.Aborted)
                Comparison.Cancel();
            this.Unsubscribe();
            this.Comparison = default(TComparison);
            Page.GridView.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        }

        public void Unsubscribe()
        {
            SubscribeComparer(false);
        }

        /// <summary>
        /// Page.BeginMapping is paired with EndMapping in the finally block, so the page leaves
        /// mapping mode even if Map or Remap throws. BeginWait is called only for a full Map, and
        /// its EndWait comes later in OnCompleteMapping, which the Done event triggers.
        /// </summary>
        protected void StartMapping(bool remapOnly, ResetMapType remapType)
        {
            Tracer.WriteInfoLine("MappingPage: Start mapping.");
            Page.BeginMapping();
            try
            {
                this._questionAsked = false;
                if (remapOnly)
                {
                    this.Remap(remapType);
                }
                else
                {
                    Page.BeginWait();
                    this.Map(remapType);
                }
            }
            finally
            {
                this.UpdateToolbar();
                Page.EndMapping();
            }
        }

        /// <summary>
        /// Resolves T from the wizard's container with an empty argument list.
        /// </summary>
        protected T CreateForm<T>()
        {
            return ComparisonWizard.Container.Resolve<T>(new object[0]);
        }

        /// <summary>
        /// Recomputes toolbar state from the mapper. Null lists count as zero. Example: with 2
        /// unmapped source objects, 0 target and 5 mapped, Map and Restore are enabled (when idle)
        /// and the info bar shows 2 unmapped objects.
        /// </summary>
        protected virtual void UpdateToolbar()
        {
            Page.EnableToolBarButton("biRefresh", !Comparison.IsRunning);
            Page.EnableToolBarButton("biFilter", !Comparison.IsRunning);
            int num1 = Comparison.Mapper.SourceUnmappedObjects != null ? Comparison.Mapper.SourceUnmappedObjects.Count : 0;
            int num2 = Comparison.Mapper.TargetUnmappedObjects != null ? Comparison.Mapper.TargetUnmappedObjects.Count : 0;
            int num3 = Comparison.Mapper.ComparisonObjects != null ? Comparison.Mapper.ComparisonObjects.Count : 0;
            // Since && binds tighter than ||, the result is 0 when the comparison is running or
            // when all three counts are zero, and 1 otherwise.
            int num4 = Comparison.IsRunning || num1 <= 0 && num2 <= 0 && num3 <= 0 ? 0 : 1;
            Page.EnableToolBarButton("biMapTables", num4 != 0);
            Page.EnableToolBarButton("biRestore", num4 != 0);
            if (num1 == 0 && num2 == 0)
                Page.DisplayInfoString(false, string.Empty);
            else
                Page.DisplayInfoString(true, string.Format(Devart.SytaTor.CompareSR.DataComparisonMappingPage__UnmappedObjects, (object)(num1 + num2)));
            // Unmap needs an idle comparison and at least one selected row in a non-empty grid.
            Page.EnableToolBarButton("biUnmapTables", !Comparison.IsRunning && Page.GridView.RowCount > 0 && Page.GridView.SelectedRowsCount > 0);
        }

        /// <summary>
        /// Override point for filling the grid. The base version passes the objects straight to the
        /// page.
        /// </summary>
        protected virtual void ValidedFillGrid(IList<IComparisonObject> comparisonObjects)
        {
            this.Page.FillGrid(comparisonObjects);
        }

        /// <summary>
        /// Map and MapNoReset are cleared only when mapping finished and the describer did not
        /// fail. A failed run leaves them set, so the next Load maps again. Next is re-enabled and
        /// EndWait is called in every case, which closes the BeginWait from StartMapping.
        /// </summary>
        protected virtual void OnCompleteMapping(bool describerFailed)
        {
            Tracer.WriteInfoLine("MappingPage: Complete mapping, describer failed = {0}", (object)describerFailed);
            Page.ProgressBar.Refresh();
            if (Comparison.Mapper.MappingDone && !describerFailed)
            {
                if ((this.CompareOperations & CompareOperationType.Map) > CompareOperationType.None)
                    this.CompareOperations = this.CompareOperations & ~CompareOperationType.Map;
                if ((this.CompareOperations & CompareOperationType.MapNoReset) > CompareOperationType.None)
                    this.CompareOperations = this.CompareOperations & ~CompareOperationType.MapNoReset;
                this.ValidedFillGrid(Comparison.Mapper.ComparisonObjects);
            }
            Page.GridView.GridControl.Enabled = true;
            // An empty finished mapping shows the loading text with a null message. An unfinished
            // mapping hides the loading text further down.
            if (Comparison.Mapper.ComparisonObjects == null || Comparison.Mapper.ComparisonObjects.Count == 0)
            {
                if (Comparison.Mapper.MappingDone)
                    Page.ShowLoadingText((string)null);
            }
            Page.ProgressBar.Visible = false;
            UpdateToolbar();
            Page.UpdateFilter();
            if (!Comparison.Mapper.MappingDone)
                Page.HideLoadingText();
            Page.UpdateButtons();
            ComparisonWizard.SetButtonsState(WizardButtons.Next, true);
            Page.EndWait();
        }

        /// <summary>
        /// Shows the mapper's existing objects without running Map or Remap.
        /// </summary>
        protected virtual void LoadSavedMapping()
        {
            Tracer.WriteInfoLine("MappingPage: Load saved mapping.");
            Page.FillGrid(Comparison.Mapper.ComparisonObjects);
            this.UpdateToolbar();
            Page.UpdateFilter();
            Page.UpdateButtons();
        }

        /// <summary>
        /// Nothing changes unless the column mapping form returns OK. In that case the pending
        /// operations become exactly GridRebuild and the selected object's validity is rechecked.
        /// The return value tells whether the edit was accepted.
        /// </summary>
        protected virtual bool EditColumnMapping(IComparisonObject compareObject)
        {
            if (this.CreateCustomColumnMappingForm(this.Comparison, compareObject, this.ComparisonWizard.Container).ShowDialog() == DialogResult.OK)
            {
                this.CompareOperations = CompareOperationType.GridRebuild;
                this.UpdateValidity();
                this.UpdateToolbar();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base version treats every object as valid. Overrides decide what invalid means for
        /// UpdateValidity.
        /// </summary>
        protected virtual bool IsComparisonObjectValid(IComparisonObject comparisonObject)
        {
            return true;
        }

        /// <summary>
        /// Checks validity before and after the mapper revalidates the selected object. Only a
        /// change from invalid to valid turns IncludeInComparison on; a change to invalid leaves
        /// the flag as it was.
        /// </summary>
        protected void UpdateValidity()
        {
            IComparisonObject selectedComparisonObject = Page.SelectedComparisonObject;
            bool obj = this.IsComparisonObjectValid(selectedComparisonObject);
            Comparison.Mapper.ValidateObject(selectedComparisonObject);
            bool flag = this.IsComparisonObjectValid(selectedComparisonObject);
            if (obj != flag && flag)
            {
                selectedComparisonObject.IncludeInComparison = true;
            }
            Page.UpdateValidity(selectedComparisonObject);
        }

        /// <summary>
        /// Does nothing on an empty grid, or in Selected mode with nothing selected.
        /// Page.AddDataRow collects rows and adjusts the focus handles through its ref arguments.
        /// If any collected object has a custom query, the user is asked once: No aborts the whole
        /// unmap, and Yes proceeds for all rows.
        /// </summary>
        private void UnmapComparisonObjects(ObjectsMapMode mode)
        {
            if (Page.GridView.RowCount == 0 || mode == ObjectsMapMode.Selected && Page.GridView.SelectedRowsCount == 0)
                return;
            // Selection and focus are read before any row is removed, because removal renumbers
            // the row handles.
            int[] selectedRows = Page.GridView.GetSelectedRows();
            int focusedRowHandle = Page.GridView.FocusedRowHandle;
            int val2 = focusedRowHandle;
            List<DataRow> dataRowList = new List<DataRow>();
            switch (mode)
            {
                case ObjectsMapMode.Selected:
                    foreach (int row1 in selectedRows)
                        Page.AddDataRow(row1, (ICollection<DataRow>)dataRowList, false, ref focusedRowHandle, ref val2);
                    break;
                case ObjectsMapMode.All:
                    for (int row1 = 0; row1 < Page.GridView.RowCount; ++row1)
                        Page.AddDataRow(row1, (ICollection<DataRow>)dataRowList, true, ref focusedRowHandle, ref val2);
                    break;
                case ObjectsMapMode.AllButSelected:
                    for (int row1 = 0; row1 < Page.GridView.RowCount; ++row1)
                    {
                        if (Array.IndexOf<int>(selectedRows, row1) == -1)
                            Page.AddDataRow(row1, (ICollection<DataRow>)dataRowList, false, ref focusedRowHandle, ref val2);
                    }
                    break;
            }
            foreach (DataRow dataRow in dataRowList)
            {
                // The columnInclude cell holds the row's comparison object.
                if (CompareUtils.HasObjectCustomQuery((IComparisonObject)dataRow["columnInclude"]))
                {
                    if (!_messageService.AskQuestion((IWin32Window)Page, Devart.SytaTor.CompareSR.DataComparisonMappingPage_UnmapCustomQuery))
                        return;
                    break;
                }
            }
            Page.GridView.BeginSelection();
            try
            {
                // Batches the row removals into one grid data update; the finally block ends it
                // even if an unmap throws.
                Page.GridView.BeginDataUpdate();
                try
                {
                    foreach (DataRow row in dataRowList)
                    {
                        Comparison.Mapper.UnMapComparisonObject((IComparisonObject)row["columnInclude"], false);
                        this.Page.DataTable.Rows.Remove(row);
                    }
                }
                finally
                {
                    this.Page.GridView.EndDataUpdate();
                }
                this.Page.GridView.ClearSelection();
                // Refocuses the row at the remembered handle when it is still in range, otherwise
                // uses RowCount, and selects the focused row.
                if (this.Page.GridView.RowCount > 0)
                {
                    if (val2 < this.Page.GridView.RowCount && val2 > -1)
                    {
                        this.Page.GridView.FocusedRowHandle = val2;
                    }
                    else
                    {
                        this.Page.GridView.FocusedRowHandle = this.Page.GridView.RowCount;
                    }
                    this.Page.GridView.SelectRow(this.Page.GridView.FocusedRowHandle);
                }
            }
            finally
            {
                this.Page.GridView.EndSelection();
            }
            this.CompareOperations = CompareOperationType.GridRebuild;
            this.UpdateToolbar();
            this.Page.UpdateFilter();
            this.Page.UpdateButtons();
        }

        /// <summary>
        /// Called back through CustomMappingHandler when the user maps source to target. It first
        /// unmaps and removes from the grid both the given mapped object and the object currently
        /// mapped to target, then maps the pair and adds the new grid item. This leaves the target
        /// only in the new mapping.
        /// </summary>
        private void VisitTables(IDbTable source, IDbTable target, bool showDialog, IComparisonObject mappedObject)
        {
            IComparisonObject findMappedObject = this.FindMappedObject(target, false);
            List<IComparisonObject> comparisonObjectList = new List<IComparisonObject>();
            comparisonObjectList.Add(mappedObject);
            // When the object found for the target is the same as mappedObject, it is listed once.
            // Null entries are skipped in the loop below.
            if (findMappedObject != mappedObject)
                comparisonObjectList.Add(this.FindMappedObject(target, false));
            foreach (IComparisonObject comparisonObject in comparisonObjectList)
            {
                if (comparisonObject != null)
                {
                    Comparison.Mapper.UnMapComparisonObject(comparisonObject, true);
                    Page.CutGridItem(comparisonObject);
                }
            }
            IComparisonObject newMappedObject = Comparison.Mapper.MapComparisonObject((IDbObject)source, (IDbObject)target, false);
            Page.AddGridItem(newMappedObject, showDialog);
            Page.UpdateFilter();
            Page.UpdateButtons();
            this.CompareOperations = CompareOperationType.GridRebuild;
        }

        private void OnObjectMapClick(object sender, EventArgs e)
        {
            ShowObjectMappingForm(ShowObjectMappingFormMode.SelectedObject);
        }

        private void OnMapClick(object sender, EventArgs e)
        {
            ShowObjectMappingForm(ShowObjectMappingFormMode.All);
        }

        private void OnUnMapTablesClick(object sender, EventArgs e)
        {
            UnmapComparisonObjects(ObjectsMapMode.Selected);
        }

        private void OnUnMapAllInvalidClick(object sender, EventArgs e)
        {
            UnmapComparisonObjects(ObjectsMapMode.All);
        }

        private void OnUnMapAllButThisClick(object sender, EventArgs e)
        {
            UnmapComparisonObjects(ObjectsMapMode.AllButSelected);
        }

        /// <summary>
        /// Restores the default mapping only after the user confirms, using a Common remap.
        /// </summary>
        private void OnReset(object sender, EventArgs e)
        {
            if (_messageService.AskQuestion((IWin32Window)Page, Devart.SytaTor.CompareSR.DataComparisonMappingPage_RestoreDefaultMapping))
            {
                StartMapping(true, ResetMapType.Common);
            }
        }

        /// <summary>
        /// Starts a full Map with Refresh, then adds GridRebuild to whatever is pending.
        /// </summary>
        private void OnRefresh(object sender, EventArgs e)
        {
            StartMapping(false, ResetMapType.Refresh);
            this.CompareOperations = CompareOperations | CompareOperationType.GridRebuild;
        }

        private void OnMapColumns(object sender, EventArgs e)
        {
            this.EditColumnMapping(Page.SelectedComparisonObject);
        }

        /// <summary>
        /// The sender must be an AsyncOperation, otherwise the cast throws. On a cancelled run,
        /// OperationCanceledException is thrown and completion is skipped. Otherwise
        /// OnCompleteMapping runs, with describerFailed true when the operation did not complete.
        /// </summary>
        private void OnComparacionDone(object sender, EventArgs e)
        {
            AsyncOperation asyncOperation = (AsyncOperation)sender;
            try
            {
                if (asyncOperation.CancelRequested)
                    throw new OperationCanceledException();
            }
            finally
            {
                if (!asyncOperation.CancelRequested)
                    this.OnCompleteMapping(!asyncOperation.HasCompleted);
            }
        }

        private void OnComparisonComparerProgress(object sender, Devart.SytaTor.ProgressEventArgs e)
        {
            // The progress value is truncated to int for the progress bar.
            Page.ProgressBar.Position = (int)e.Progress;
        }

        /// <summary>
        /// Every error is marked handled. Button indexes map as follows: 0 (Yes) cancels mapping, 2
        /// (Retry) retries, 3 (Ignore All) continues and suppresses further questions for this run,
        /// and any other result, including No at index 1, skips the failing object.
        /// </summary>
        private void OnComparisonComparerError(object sender, ComparisonErrorEventArgs e)
        {
            e.Handled = true;
            if (this._questionAsked)
            {
                e.Action = ErrorAction.ContinueMapping;
            }
            else
            {
                switch (this._messageService.ShowMessage((IWin32Window)null, e.ErrorMessage + Environment.NewLine + Devart.SytaTor.CompareSR.ComparisonDescribeErrorQuestion, ServiceManager.Messages.DefaultCaption, new string[4]
                {
                    GlossaryRes.YesButton,
                    GlossaryRes.NoButton,
                    GlossaryRes.RetryButton,
                    GlossaryRes.IgnoreAllErrors
                }, 0, 1, MessageIcon.Warning))
                {
                    case 0:
                        e.Action = ErrorAction.CancelMapping;
                        break;
                    case 2:
                        e.Action = ErrorAction.RetryMapping;
                        break;
                    case 3:
                        e.Action = ErrorAction.ContinueMapping;
                        this._questionAsked = true;
                        break;
                    default:
                        e.Action = ErrorAction.SkipObject;
                        break;
                }
            }
        }

        private void OnComparisonDescribeFailed(object sender, AsyncExceptionEventArgs e)
        {
            // Locking on this serializes exception reporting for this controller.
            lock (this)
            {
                ServiceManager.HandleException((object)this, e.Exception);
            }
        }

        private void OnGridChecked(object sender, CheckChangedEventArgs e)
        {
            // Any check change replaces the pending flags with GridRebuild.
            this.CompareOperations = CompareOperationType.GridRebuild;
        }

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Selection affects whether the Unmap button is enabled.
            this.UpdateToolbar();
        }
    }
}
