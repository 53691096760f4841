/*
 * Hosts the data-comparison document view. It fills a grid with one row per compared object,
 * showing an include check column and record counts: only in source, different, equal, only in
 * target and conflicting. For the focused row it shows the record-level details in a results
 * control inside the details panel. Check changes in the grid and in the results control are
 * mirrored into each other, and each ends in UpdateGridData, which recounts the included records
 * for the top panel. The sync direction is held in showFromSource; ChangeDirection applies it to
 * captions, objects and mapping errors, and DoSynchronize and the wizards read it to swap
 * providers. A bit-flag FilterState, set by filter commands and saved through the custom XML tags,
 * becomes the grid filter string in ApplyFilter, and find requests cycle between the grid and the
 * results control through ViewData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Devart.Common;
using Devart.SytaTor;
using Devart.SytaTor.Comparison.Data;
using Devart.SytaTor.Compare.UI.DataComparison;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Controls;
using Devart.Shell.Wizards;
using Microsoft.Win32;
using System.Data;
using Devart.SytaTor.DbObjects;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.Shell.Core.Interfaces;
using Devart.Shell.Core.Interfaces.Services.Command;
using CheckState = System.Windows.Forms.CheckState;
using Devart.Shell.Drawing;
using gVDj;
using Devart.SytaTor.Utils.Report;

namespace Devart.SytaTor.Compare
{
  public abstract class DataComparisonControl : ComparisonControl<DataComparisonObject>, ISearchable
  {
    /// <summary>
    /// Image source for the Status column's image combo editor, built for 24 by 16 images.
    /// </summary>
    private readonly CompareImageRepository images = new CompareImageRepository(new Size(24, 16));
    /// <summary>
    /// Search router over the grid and the results control, in that order. It is created at the end
    /// of the constructor, because both controls must exist by then.
    /// </summary>
    private readonly ViewData<ISearchable> instanceData;
    /// <summary>
    /// True when synchronizing from source to target. OnDirectionChanged flips it, and the wizards,
    /// DoSynchronize and ChangeDirection read it to decide which provider is the write side.
    /// </summary>
    private bool showFromSource = true;
    protected DataCompareGridView mainView;

    /// <summary>
    /// Image combo editor used by the Status column. The constructor adds one item for the Equal
    /// state name and one for the Different state name.
    /// </summary>
    private RepositoryItemImageComboBox comparisonStatuses;

    private DataComparisonResultsControl dataComparisonResultsControl;
    /// <summary>
    /// True between BeforeGroupCheckToggle and GroupCheckToggled. While it is set, CheckChanged and
    /// UpdateGridData do nothing, so a group toggle that flips many rows is recounted once when it
    /// ends, not once per row.
    /// </summary>
    private bool groupCheckToggling;

    /// <summary>
    /// Result of the most recent numeric comparison in OnCustomColumnSort, which copies it into the
    /// event result.
    /// </summary>
    private int _sortByColumn;
    /// <summary>
    /// Column handle that was focused at the last UpdateDetails, or -1 after construction or
    /// ComparisonStart. Comparing it with the current focus tells whether the user moved to another
    /// column, which is when a matching results tab gets selected.
    /// </summary>
    private int previousGridFocusedColumn = -1;
    /// <summary>
    /// Combination of FilterState flags. It is read by ApplyFilter, changed by
    /// OnFilterCategoryClick, and saved and restored as an integer by WriteCustomTag and
    /// ReadCustomTag.
    /// </summary>
    private FilterState filterState = FilterState.None;
    private DataComparisonDetailsPanel dataDetailsToolbar;

    /// <summary>
    /// Resolves the comparison engine from the container and casts it to the concrete
    /// DataComparison, so a registration of any other IDataComparison type makes this cast throw.
    /// It then attaches a status bar provider and uses the document as the error sink.
    /// </summary>
    protected override IStorageComparison CreateComparison()
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Creating Comparison.", Document.Name);

      var comparison = (DataComparison)Container.Resolve<IDataComparison>();
      comparison.StatusBarProvider = new ComparisonStatusBarProvider();
      comparison.ErrorProvider = Document;

      return comparison;
    }

    /// <summary>
    /// Wires the control after the base class has set up the grid. InitializeComponent must run
    /// first, because it creates the results control that Initialize, the event subscriptions and
    /// the search router use.
    /// </summary>
    public DataComparisonControl(IIocContainer container) : base(container)
    {
      InitializeComponent();

      dataComparisonResultsControl.Initialize(container);

      PanelTop.ArrowButtonToolTip = CompareSR.DataCompareArrowButtonHint;

      // MainViewType names DataCompareGridView, which is what this cast expects MainView to be.
      mainView = (DataCompareGridView)MainView;

      Components.Add(comparisonStatuses);
      // The Status editor offers the two states with their images; the state name serves as both
      // the display text and the stored value.
      string comparisonStateName = CompareUtils.GetComparisonStateName(ComparisonState.Equal);
      comparisonStatuses.Items.Add(new ImageComboBoxItem(
        comparisonStateName, comparisonStateName,
        images.GetImageIndex(1839)));

      comparisonStateName = CompareUtils.GetComparisonStateName(ComparisonState.Different);
      comparisonStatuses.Items.Add(new ImageComboBoxItem(
        comparisonStateName, comparisonStateName,
        images.GetImageIndex(1838)));

      UpdateTimerInterval = 300;

      HelpKeyword = DbHelpKeywords.DataComparison;

      mainView.ColumnPanelRowHeight = 21;

      // The cast matches SourceTargetDetailPanelType, which returns DataComparisonDetailsPanel.
      DataDetailsToolbar = (DataComparisonDetailsPanel) DetailsToolbar;

      // The grid-focus and results-enter handlers tell the search router which control a find
      // request should start from.
      grid.GotFocus += grid_GotFocus;
      dataComparisonResultsControl.Enter += dataComparisonResultsControl_Enter;

      dataComparisonResultsControl.BringToFront();

      instanceData = new ViewData<ISearchable>(this, grid, dataComparisonResultsControl);
    }

    /// <summary>
    /// Creates the DataSynchronization lazily on first access and caches it through the base
    /// setter, so later reads reuse the same instance. It returns null when the provider is unknown
    /// or the control is disposed.
    /// </summary>
    public override DatabaseSynchronization<DataComparisonObject> Synchronization
    {
      get
      {
        if (isUnknownProvider || IsDisposed)
          return null;

        if (base.Synchronization == null)
        {
          var synchronization = Container.Resolve<DataSynchronization>();
          synchronization.Initialize(Comparison);
          synchronization.ErrorProvider = Document;
          // The base name drops folder and extension from the document name; for example
          // "Sales.xml" becomes "Sales".
          synchronization.DocumentBaseName = Path.GetFileNameWithoutExtension(Document.Name);

          // The target schema is only known once a comparison with a target provider exists;
          // otherwise it stays unset.
          if (Comparison != null && Comparison.TargetProvider != null)
            synchronization.TargetSchema = Comparison.TargetProvider.SchemaName;

          Synchronization = synchronization;
        }
        return base.Synchronization;
      }
    }

    
    public FilterState FilterState
    {
      get { return filterState; }
      private set { filterState = value; }
    }

    internal DataComparisonDetailsPanel DataDetailsToolbar
    {
      get { return dataDetailsToolbar; }
      private set { dataDetailsToolbar = value; }
    }

    /// <summary>
    /// Returns the object behind the focused row, read from the hidden "Object" column. It returns
    /// null when focus is not on a data row, such as a group row or no row at all.
    /// </summary>
    internal DataComparisonObject SelectedComparisonObject
    {
      get
      {
        return !mainView.IsDataRow(mainView.FocusedRowHandle)
          ? null : (mainView.GetDataRow(mainView.FocusedRowHandle)["Object"]) as DataComparisonObject;
      }
    }

    /// <summary>
    /// Adds one more case to the base rule: details must also refresh when focus lands on one of
    /// the listed count columns and that column differs from the one focused at the last update.
    /// Moving between such columns therefore switches the results tab even when the row stays the
    /// same.
    /// </summary>
    protected override bool IsNeedToUpdateDetails
    {
      get
      {
        return base.IsNeedToUpdateDetails 
          || ((mainView.FocusedColumn.FieldName == "All"
          || mainView.FocusedColumn.FieldName == "Different"
          || mainView.FocusedColumn.FieldName == "InSource"
          || mainView.FocusedColumn.FieldName == "InTarget"
          || mainView.FocusedColumn.FieldName == "Equal"
          || mainView.FocusedColumn.FieldName == "Conflict")
          && previousGridFocusedColumn != mainView.FocusedColumn.ColumnHandle);
      }
    }

    protected override Type MainViewType
    {
      get { return typeof (DataCompareGridView); }
    }

    protected override Type SourceTargetDetailPanelType
    {
      get { return typeof(DataComparisonDetailsPanel); }
    }

    /// <summary>
    /// Makes the shared data-view service treat this view's results control as the active control
    /// for large-object data.
    /// </summary>
    public override void OnToolWindowActivated()
    {
      base.OnToolWindowActivated();
      ServiceManager.GetService<IDataViewService>().ActiveLobDataControl = dataComparisonResultsControl;
    }

    /// <summary>
    /// Prepares for a new run. It detaches the grid data, resets the remembered column so the next
    /// details update counts as a column change, and clears the results control. Column visibility
    /// is then recomputed from the current options before the base class starts comparing.
    /// </summary>
    internal override bool ComparisonStart(bool needDescribe)
    {
      grid.DataSource = null;
      previousGridFocusedColumn = -1;

      dataComparisonResultsControl.SetComparisonObject(null);

      UpdateDataResultsControl();

      return base.ComparisonStart(needDescribe);
    }

    /// <summary>
    /// Saves which kinds of records were included, for every includable object the user has
    /// modified, and hands the cache to the comparison. The key is the object name concatenated
    /// with the string form of its type, so two such objects with the same name and type would make
    /// Dictionary.Add throw ArgumentException.
    /// </summary>
    protected override void SaveSelectionStatesOfComparisonObjects()
    {
      base.SaveSelectionStatesOfComparisonObjects();

      Dictionary<string, DataCompareCachedObject> cache = new Dictionary<string, DataCompareCachedObject>();

      var comparisonResult = Comparison.Result;
      for (int i = 0; i < comparisonResult.ComparisonObjects.Count; i++)
      {
        var o = (DataComparisonObject)comparisonResult.ComparisonObjects[i];
        if (o.CanIncludeInScript && o.IsModified)
        {
          // Each flag records only whether any record of that kind is included, not how many; for
          // example, 3 included different records give IncludeDifferent true.
          var cachedObject = new DataCompareCachedObject
          {
            Name = o.Name,
            Type = o.ObjectType,
            IncludeSource = o.IncludedSourceRecordCount > 0,
            IncludeDifferent = o.IncludedDifferentRecordCount > 0,
            IncludeTarget = o.IncludedTargetRecordCount > 0
          };
          cache.Add(cachedObject.Name + cachedObject.Type, cachedObject);
        }
      }
      ((DataComparison)Comparison).SetCache(cache);
    }

    /// <summary>
    /// Builds the synchronization wizard for the current direction. Connection settings come from
    /// the provider that will be written to: the target when showFromSource is true, else the
    /// source; they are null when that provider is not an IDatabaseMetadataProvider.
    /// </summary>
    protected override IWizard CreateSynchronizationWizard()
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Creating SynchronizationWizard...", Document.Name);

      var wizard = Container.Resolve<DatabaseSynchronizationWizard<DataComparisonObject>>();
      wizard.SetDatabaseSynchronization(Synchronization);

      wizard.ConnectionSupport = ((showFromSource
        ? Comparison.TargetProvider
        : Comparison.SourceProvider) as IDatabaseMetadataProvider)?.ConnectionSupport;
      // New or unsaved documents default to the application's documents folder; saved ones default
      // to the folder of their file.
      wizard.DefaultFilePath = (Document == null || Document.IsNew)
        ? Devart.Shell.Common.Utils.RegUtils.GetApplicationDocumentsDirectory(true)
        : Path.GetDirectoryName(Document.FileName);
      wizard.FromSavedDocument = Document != null && !Document.IsNew;
      wizard.SavedDocumentFilePath = (Document != null && !Document.IsNew)
        ? Document.FileName
        : null;
      // If the chosen folder does not exist, the user's Personal folder is used instead.
      if (!Directory.Exists(wizard.DefaultFilePath))
      {
        wizard.DefaultFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      }

      // The file name option is cleared, so a file name left from an earlier run is not offered
      // again.
      wizard.Options.SetValue("SynchronizationFileName", "");
      return wizard;
    }

    /// <summary>
    /// Runs a synchronization in the chosen direction. Trigger, schema and dependency settings for
    /// the written side are taken from the source side when showFromSource is false, because the
    /// source then becomes the target. After the wizard runs, providers are swapped the same way,
    /// and a strategy is picked from the wizard's SynchronizeType before the base class performs
    /// the work.
    /// </summary>
    protected override void DoSynchronize(bool runInMainThread)
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Synchronizing...", Document.Name);

      var synchronization = (DataSynchronization) Synchronization;
      var comparison = (DataComparison)Comparison;

      synchronization.Initialize(comparison);

      synchronization.TargetEnabledTriggers = showFromSource
        ? comparison.TargetEnabledDdlTriggers : comparison.SourceEnabledDdlTriggers;

      synchronization.TargetDdlTriggersCount = showFromSource
        ? comparison.TargetDdlTriggersCount : comparison.SourceDdlTriggersCount;

      synchronization.TargetSchema = showFromSource
        ? Comparison.TargetProvider.SchemaName : Comparison.SourceProvider.SchemaName;

      synchronization.TargetDependencies = showFromSource ? comparison.TargetDependencies : comparison.SourceDependencies;

      synchronization.SourceToTargetDirection = showFromSource;
      synchronization.Initialize(comparison);

      var wizard = (DatabaseSynchronizationWizard<DataComparisonObject>)CreateSynchronizationWizard();
      wizard.SetDatabaseSynchronization(synchronization);

      wizard.Execute();

      // Option changes made in the wizard mark the document modified, even when the wizard is then
      // aborted.
      if (IsSyncDataChanged(wizard))
        Document.SetModified(true);

      if (wizard.Aborted)
        return;

      IMetadataProvider sourceProvider = null;
      IMetadataProvider targetProvider = null;

      // In the reverse direction the comparison's target acts as the read side and its source as
      // the written side.
      if (showFromSource)
      {
        sourceProvider = Comparison.SourceProvider;
        targetProvider = Comparison.TargetProvider;
      }
      else
      {
        sourceProvider = Comparison.TargetProvider;
        targetProvider = Comparison.SourceProvider;
      }

      DataSynchronizationStrategy dataSynchronization = null;
      switch ((SynchronizeType)wizard.Options.GetValue("SynchronizeType"))
      {
        // Script-to-file and script-to-editor share the file strategy. They differ only in which
        // option supplies the file name, and a file the strategy cannot use goes back to the user
        // through TryGetSynchronizationFile.
        case SynchronizeType.File:
        case SynchronizeType.Editor:
          DataFileSynchronizationStrategy strategy = Container.Resolve<DataFileSynchronizationStrategy>();
          ((DataScriptSynchronizationStrategy)strategy).TargetDependencies = Comparison.TargetDependencies;
          strategy.SourceProvider = sourceProvider;
          strategy.TargetProvider = targetProvider;
          strategy.SourceSchema = sourceProvider.SchemaName;
          strategy.TargetSchema = targetProvider.SchemaName;
          strategy.TryGetSynchronizationFile = TryGetSynchronizationFile;
          if ((SynchronizeType)wizard.Options.GetValue("SynchronizeType") == SynchronizeType.File)
            strategy.FileName = (string)wizard.Options.GetValue("SynchronizationFileName");
          else
            strategy.FileName = (string)wizard.Options.GetValue("SynchronizationEditorFileName");

          dataSynchronization = strategy;
          break;
        // Direct synchronization writes into a scripts folder when the written side is a folder.
        // Otherwise it executes against the database, and the direct strategy receives the
        // document moniker when a document exists.
        case SynchronizeType.Direct:
          if (targetProvider.Type == StorageTypes.Folder)
          {
            dataSynchronization = Container.Resolve<DataScriptFolderSynchronizationStrategy>();
            dataSynchronization.SourceSchema = sourceProvider.SchemaName;
            dataSynchronization.TargetSchema = targetProvider.SchemaName;
            dataSynchronization.SourceProvider = sourceProvider;
            dataSynchronization.TargetProvider = targetProvider;
          }
          else
          {
            DataDirectSynchronizationStrategy strategy1 = Container.Resolve<DataDirectSynchronizationStrategy>();
            ((DataScriptSynchronizationStrategy)strategy1).TargetDependencies = Comparison.TargetDependencies;
            strategy1.SourceProvider = sourceProvider;
            strategy1.TargetProvider = targetProvider;
            strategy1.SourceSchema = sourceProvider.SchemaName;
            strategy1.TargetSchema = targetProvider.SchemaName;
            if (Document != null)
              ((DataDirectSynchronizationStrategy)strategy1).Moniker = Document.Moniker;
            dataSynchronization = strategy1;
          }
          break;
      }
      // The strategy gets the same direction flag as the synchronization it is attached to.
      dataSynchronization.SourceToTargetDirection = synchronization.SourceToTargetDirection;
      synchronization.SynchronizationStrategy = dataSynchronization;

      base.DoSynchronize(runInMainThread);

      if (Document != null)
        Tracer.WriteInfoLine("{0}: Synchronization completed.", Document.Name);

    }

    /// <summary>
    /// True only when a document exists, is not already marked modified, and the wizard reports
    /// changed options. A document that is already modified is therefore never marked again.
    /// </summary>
    protected virtual bool IsSyncDataChanged(DatabaseSynchronizationWizard<DataComparisonObject> wizard)
    {
      return Document != null && (!Document.Modified && wizard.IsOptionsChanged);
    }

    /// <summary>
    /// Switches the help keyword so help opened during a running operation shows the progress
    /// topic.
    /// </summary>
    protected override void ShowProgressBar(bool show)
    {
      base.ShowProgressBar(show);

      HelpKeyword = show ? DbHelpKeywords.DataComparisonProgress : DbHelpKeywords.DataComparison;
    }

    protected override CompareSerializer CreateSerializer()
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Creating serializer.", Document.Name);
      return Container.Resolve<DataCompareSerializer>();
    }

    protected override IPopupProvider CreatePopupProvider()
    {
      return new ComparePopupProvider();
    }

    /// <summary>
    /// After the base update, passes the comparison's full-name setting to the grid view so object
    /// names are displayed the same way.
    /// </summary>
    protected override void UpdateMainView()
    {
      base.UpdateMainView();
      
      if (Comparison != null)
        mainView.NeedGenerateObjectsFullName = ((DataComparison)Comparison).NeedGenerateObjectsFullName;
    }
    /// <summary>
    /// Writes two view settings into the document XML: a Filter element whose value attribute holds
    /// the FilterState flags as an integer, and a HideUnmodifiedColumns element whose text is the
    /// toolbar flag's bool string. ReadCustomTag parses both back.
    /// </summary>
    protected override void WriteCustomTag(XmlWriter writer)
    {
      writer.WriteStartElement("Filter");
      writer.WriteAttributeString(ValueAttribute, ((int)FilterState).ToString(CultureInfo.CurrentCulture));
      writer.WriteEndElement();

      writer.WriteStartElement("HideUnmodifiedColumns");
      writer.WriteString(this.DataDetailsToolbar.HideUnmodifiedColumns.ToString());
      writer.WriteEndElement();
    }

    /// <summary>
    /// Reads one custom element per call, matching names without regard to case.
    /// HideUnmodifiedColumns goes to both the toolbar and the results control; bool.Parse accepts
    /// only "True" or "False" in any case and throws on anything else.
    /// </summary>
    protected override void ReadCustomTag(XmlReader reader)
    {
      if (string.Compare(reader.Name, "HideUnmodifiedColumns", StringComparison.OrdinalIgnoreCase) == 0)
      {
        this.DataDetailsToolbar.HideUnmodifiedColumns = bool.Parse(reader.ReadString());
        dataComparisonResultsControl.HideUnmodifiedColumns = this.DataDetailsToolbar.HideUnmodifiedColumns;
      }
      else if (String.Compare(reader.Name, "Filter", StringComparison.OrdinalIgnoreCase) == 0 &&
          reader.HasAttributes && reader.MoveToAttribute(ValueAttribute))
      {
        // A missing, malformed or out-of-range filter value falls back to FilterState.None; for
        // example "abc" raises FormatException and "99999999999" raises OverflowException. Any
        // other exception is rethrown.
        try
        {
          FilterState = (FilterState)int.Parse(reader.Value, CultureInfo.CurrentCulture);
        }
        catch (Exception e)
        {
          if (e is ArgumentNullException || e is FormatException || e is OverflowException)
          {
            FilterState = SytaTor.Compare.FilterState.None;
          }
          else
          {
            throw;
          }
        }
      }
    }

    /// <summary>
    /// A row can be put into the script only if its object has records and allows script inclusion.
    /// </summary>
    protected override bool IsRowCanBeIncludedInScript(DataRow row)
    {
      var obj = (DataComparisonObject)row["Object"];
      return obj.HasRecords && obj.CanIncludeInScript;
    }

    protected override bool IsRowIncludedInScript(DataRow row)
    {
      return ((DataComparisonObject)row["Object"]).IncludeInScript;
    }

    /// <summary>
    /// Sets the check cell in the include column instead of the object, so the grid's check
    /// handling applies the change; force is not used here.
    /// </summary>
    protected override void SetIncludeInScript(int rowHandle, bool include, bool force)
    {
      mainView.SetCellCheckState(mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"], rowHandle,
        include ? CheckState.Checked : CheckState.Unchecked);
    }

    /// <summary>
    /// Defines the table behind the grid and attaches editors. The order of the Columns.Add calls
    /// must match the value order in AddResult's Rows.Add, because rows are added positionally.
    /// Columns are generated from the table between BeginInit/BeginUpdate and their ends, which run
    /// in finally so the view is released even if setup throws.
    /// </summary>
    protected override void SetupGridContent()
    {
      Tracer.WriteInfoLine("(DataComparisonControl): Setting Grid Content.");

      MainView.BeginInit();
      MainView.BeginUpdate();
      try
      {
        base.SetupGridContent();

        // The include check column, named by a GUID string, holds a checkable wrapper. "Object"
        // holds the compared object, which every other member reads back through row["Object"].
        gridContent.Columns.Add("{5A187EF9-D2FB-4B56-863A-C23A24D086AA}", typeof (ComparisonObjectCheckable));
        gridContent.Columns.Add("Object", typeof (DataComparisonObject));
        gridContent.Columns.Add("SourceOwner", typeof (string));
        gridContent.Columns.Add("SourceObject", typeof (string));
        gridContent.Columns.Add("InSource", typeof (ComparisonStateCheckable));
        gridContent.Columns.Add("Different", typeof (ComparisonStateCheckable));
        gridContent.Columns.Add("InTarget", typeof (ComparisonStateCheckable));
        gridContent.Columns.Add("Equal", typeof (string));
        gridContent.Columns.Add("Conflict", typeof (string));
        gridContent.Columns.Add("TargetObject", typeof (string));
        gridContent.Columns.Add("TargetOwner", typeof (string));
        // Filter starts empty in each row and is filled by ChangeDirection. The three integer
        // Filter* columns carry included-record counts that ApplyFilter tests against zero.
        gridContent.Columns.Add("Filter", typeof (string));
        gridContent.Columns.Add("FilterDifferent", typeof (int));
        gridContent.Columns.Add("FilterInSource", typeof (int));
        gridContent.Columns.Add("FilterInTarget", typeof (int));
        gridContent.Columns.Add("colValidityCache", typeof(bool));
        gridContent.Columns.Add("Status", typeof (string));

        MainView.PopulateColumns();

        // A new image combo editor replaces the one filled in the constructor and is bound to the
        // Status column. The four check editors are registered in Components so they are disposed
        // with the control.
        comparisonStatuses = new RepositoryItemImageComboBox {SmallImages = images.ImageList};
        var repositoryCheckEdit = new RepositoryItemDataCompareObjectCheckEdit();
        var differentCheckEdit = new RepositoryItemComparisonDataCellCheckEdit();
        var targetUniqueCheckEdit = new RepositoryItemComparisonDataCellCheckEdit();
        var sourceUniqueCheckEdit = new RepositoryItemComparisonDataCellCheckEdit();

        Components.Add(repositoryCheckEdit);
        Components.Add(differentCheckEdit);
        Components.Add(targetUniqueCheckEdit);
        Components.Add(sourceUniqueCheckEdit);

        MainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"].ColumnEdit = repositoryCheckEdit;
        MainView.Columns["InSource"].ColumnEdit = sourceUniqueCheckEdit;
        MainView.Columns["Different"].ColumnEdit = differentCheckEdit;
        MainView.Columns["InTarget"].ColumnEdit = targetUniqueCheckEdit;
        MainView.Columns["Status"].ColumnEdit = comparisonStatuses;
      }
      finally
      {
        MainView.EndUpdate();
        MainView.EndInit();
      }
    }

    /// <summary>
    /// Turns the search text and FilterState into a single grid filter string. The text matches
    /// source or target names with LIKE "%text%" after escaping. Only one state category applies,
    /// in the order Different, Equal, Conflict. Each selection or validity pair adds a condition
    /// only when exactly one of its two flags is set. For example, Different plus Selected with
    /// text "ord" gives "(counts &lt;&gt; 0 ...) And [include] = 'True' And (name LIKE ...)".
    /// </summary>
    protected override void ApplyFilter()
    {
      StringBuilder filterString = new StringBuilder();

      var userFilterString = FilterControl.Text;
      if (!string.IsNullOrEmpty(userFilterString))
      {
        var filter = "%" + FilterControlUtils.EscapeSearchFilter(userFilterString) + "%";
        var sourceFilter = new BinaryOperator("SourceObject", filter, BinaryOperatorType.Like);
        var targetFilter = new BinaryOperator("TargetObject", filter, BinaryOperatorType.Like);
        var combinedFilter = new GroupOperator(GroupOperatorType.Or, sourceFilter, targetFilter);
        filterString.Append("(").Append(combinedFilter).Append(")");
      }

      StringBuilder stateFilter = new StringBuilder();

      if ((filterState & SytaTor.Compare.FilterState.Different) > 0)
      {
        stateFilter.Append("(");
        // A row counts as different when any included count is non-zero. Conflicts are only
        // considered while the Conflict column is shown, where "0|0" is AddResult's text for no
        // conflicting records.
        stateFilter.Append("[FilterDifferent] <> 0 Or [FilterInSource] <> 0 Or [FilterInTarget] <> 0");
        if (mainView.Columns["Conflict"].Visible)
          stateFilter.Append(" Or [Conflict] <> '0|0'");

        stateFilter.Append(")");
      }
      else if ((filterState & SytaTor.Compare.FilterState.Equal) > 0)
      {
        stateFilter.Append("[FilterDifferent] == 0 And [FilterInSource] == 0 And [FilterInTarget] == 0");
        if (mainView.Columns["Conflict"].Visible)
          stateFilter.Append(" And [Conflict] == '0|0'");
      }
      else if ((filterState & SytaTor.Compare.FilterState.Conflict) > 0)
      {
        stateFilter.Append("[Conflict] <> '0|0'");
      }

      var selectedFilter = (filterState & SytaTor.Compare.FilterState.Selected) > 0;
      var unselectedFilter = (filterState & SytaTor.Compare.FilterState.Unselected) > 0;

      // With both Selected and Unselected set, or neither, no condition is added and every row
      // passes.
      if (selectedFilter && !unselectedFilter)
      {
        if (stateFilter.Length > 0)
          stateFilter.Append(" And ");
        stateFilter.AppendFormat(CultureInfo.InvariantCulture,
          "[{0}] = 'True'", "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}");
      }
      else if (unselectedFilter && !selectedFilter)
      {
        if (stateFilter.Length > 0)
          stateFilter.Append(" And ");
        stateFilter.AppendFormat(CultureInfo.InvariantCulture,
          "[{0}] = 'False'", "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}");
      }

      var validFilter = (filterState & SytaTor.Compare.FilterState.Valid) > 0;
      var invalidFilter = (filterState & SytaTor.Compare.FilterState.Invalid) > 0;

      if (validFilter && !invalidFilter)
      {
        if (stateFilter.Length > 0)
          stateFilter.Append(" And ");
        stateFilter.AppendFormat(CultureInfo.InvariantCulture,
          "[{0}] = True", "colValidityCache");
      }
      else if (invalidFilter && !validFilter)
      {
        if (stateFilter.Length > 0)
          stateFilter.Append(" And ");
        stateFilter.AppendFormat(CultureInfo.InvariantCulture,
          "[{0}] = False", "colValidityCache");
      }

      // The text condition comes last and is joined with And, so it narrows whatever state filter
      // exists.
      if (filterString.Length > 0)
      {
        if (stateFilter.Length > 0)
          stateFilter.Append(" And ");
        stateFilter.Append(filterString.ToString());
      }

      // The filter is set here only when rows exist, before details update; after the base call it
      // is set again, this time even when there are no rows.
      if (gridContent.Rows.Count > 0)
        mainView.Columns.View.ActiveFilterString = stateFilter.ToString();

      UpdateDetails();
      base.ApplyFilter();
      if (Document != null && !string.IsNullOrEmpty(userFilterString))
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Filter \"{1}\" was applied.", Document.Name, userFilterString);
      mainView.ActiveFilterString = stateFilter.ToString();

      // Only a text search moves focus to the first matching row; state-only filters keep the
      // current focus.
      if (!string.IsNullOrEmpty(userFilterString))
        FilterControlUtils.NavigateToFirstRow(mainView);
    }

    /// <summary>
    /// Updates FilterState for a clicked filter command, then lets the base class react. Each
    /// Selected/Unselected and Valid/Invalid pair keeps at least one flag on: clicking an unset
    /// flag sets it, and clicking a set one clears it only if its partner is set. For example, with
    /// only Selected set, clicking Selected does nothing; with both set, it leaves only Unselected.
    /// </summary>
    protected override void OnFilterCategoryClick(ICommand command)
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Changing category for filter (Command = '{1}').", Document.Name, command.Name);

      if (command.Name == "ComparisonFilterAll")
      {
        // "All" resets every flag, which is also the state FilterCategory_Update shows as checked
        // for All.
        FilterState = SytaTor.Compare.FilterState.None;
      }
      else if (command.Name == "ComparisonFilterSelected")
      {
        if ((FilterState & SytaTor.Compare.FilterState.Selected) == 0)
          FilterState |= SytaTor.Compare.FilterState.Selected;
        else if ((filterState & SytaTor.Compare.FilterState.Unselected) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Selected;
      }
      else if (command.Name == "ComparisonFilterUnSelected")
      {
        if ((FilterState & SytaTor.Compare.FilterState.Unselected) == 0)
          FilterState |= SytaTor.Compare.FilterState.Unselected;
        else if ((filterState & SytaTor.Compare.FilterState.Selected) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Unselected;
      }
      else if (command.Name == "ComparisonFilterValid")
      {
        if ((FilterState & SytaTor.Compare.FilterState.Valid) == 0)
          FilterState |= SytaTor.Compare.FilterState.Valid;
        else if ((filterState & SytaTor.Compare.FilterState.Invalid) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Valid;
      }
      else if (command.Name == "ComparisonFilterInValid")
      {
        if ((FilterState & SytaTor.Compare.FilterState.Invalid) == 0)
          FilterState |= SytaTor.Compare.FilterState.Invalid;
        else if ((filterState & SytaTor.Compare.FilterState.Valid) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Invalid;
      }
      else
      {
        // Coming from None, all four pair flags are set first, so choosing a category does not
        // also restrict selection or validity.
        if (filterState == SytaTor.Compare.FilterState.None)
        {
          FilterState |= SytaTor.Compare.FilterState.Unselected;
          FilterState |= SytaTor.Compare.FilterState.Selected;
          FilterState |= SytaTor.Compare.FilterState.Valid;
          FilterState |= SytaTor.Compare.FilterState.Invalid;
        }

        // Different, Equal and Conflict exclude each other: any set one is cleared before the
        // clicked one is set. An unrecognized command name only clears them.
        if ((filterState & SytaTor.Compare.FilterState.Different) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Different;
        if ((filterState & SytaTor.Compare.FilterState.Equal) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Equal;
        if ((filterState & SytaTor.Compare.FilterState.Conflict) > 0)
          FilterState ^= SytaTor.Compare.FilterState.Conflict;

        if (command.Name == "ComparisonFilterDifferent")
          FilterState |= SytaTor.Compare.FilterState.Different;
        else if (command.Name == "ComparisonFilterEqual")
          FilterState |= SytaTor.Compare.FilterState.Equal;
        else if (command.Name == "ComparisonFilterConflict")
          FilterState |= SytaTor.Compare.FilterState.Conflict;
      }

      base.OnFilterCategoryClick(command);
    }

    /// <summary>
    /// After a comparison finishes in the reverse direction, applies that direction again to the
    /// freshly built results.
    /// </summary>
    protected override void OnComparisonDone(ComparisonOperation comparisonOperation)
    {
      base.OnComparisonDone(comparisonOperation);
      if (!showFromSource)
        ChangeDirection(showFromSource);
    }
    /// <summary>
    /// Rebuilds the grid from the comparison result. Unmapped objects are skipped. The Filter and
    /// Conflict columns are shown only when at least one added object needs them. Mapping errors
    /// from all objects go to the error list in one batch. The data source is detached while rows
    /// are added and attached again before columns are fitted and totals recomputed.
    /// </summary>
    protected override void FillResultsGrid()
    {
      var comparison = (DataComparison)this.Comparison;
      if (comparison.Result.ComparisonObjects == null)
        return;
      grid.DataSource = null;
      bool showConflictColumn = false;
      bool showFilterColumn = false;

      var mappingErrors = new List<IError>();

      ServiceManager.StatusBar.SetText(string.Empty);

      foreach (DataComparisonObject curObj in comparison.Result.ComparisonObjects)
      {
        if (!curObj.Unmapped)
        {
          AddResult(curObj);
          // Filtering only shows the Filter column for objects that take part in the comparison.
          showFilterColumn |= curObj.IncludeInComparison && (curObj.IsSourceFiltered | curObj.IsTargetFiltered);
          // The Conflict check stops once one object has a non-zero total of conflicting source
          // and target records.
          if (!showConflictColumn && curObj.ComparisonResult != null)
            showConflictColumn = curObj.ComparisonResult.ConflictedSourceRecordCount + curObj.ComparisonResult.ConflictedTargetRecordCount > 0;

          mappingErrors.AddRange(CompareUtils.CheckDataComparisonColumnsForErrors(Document, curObj, comparison.SourceToTargetDirection, Document.Moniker));
        }
      }

      if (mappingErrors.Count > 0)
        ServiceManager.ErrorList.Add(mappingErrors);

      mainView.Columns["Filter"].Visible = showFilterColumn;
      mainView.Columns["Conflict"].Visible = showConflictColumn;

      dataComparisonResultsControl.UpdateTabsVisibility(showConflictColumn);

      grid.DataSource = gridContent;

      mainView.BeginUpdate();
      try
      {
        // Only the check columns stay editable; name, count and status cells are read-only.
        foreach (GridColumn column in mainView.Columns)
        {
          column.OptionsColumn.AllowEdit = mainView.IsCheckColumn(column);
        }
      }
      finally
      {
        mainView.EndUpdate();
      }

      // A value of -1 makes best-fit measure every row, not only a sample.
      mainView.BestFitMaxRowCount = -1;
      mainView.BestFitColumns();

      UpdateGridData();
    }

    /// <summary>
    /// Opens the properties wizard without preselecting an object.
    /// </summary>
    protected override void OverrideChangeProperties()
    {
      EditComparisonObjectProperties(null);
      
    }

    /// <summary>
    /// Supplies tooltips for grid cells. On the include column an error message wins over a
    /// validity warning, and the first one found ends the lookup. On the Filter column the object's
    /// full filter text is shown when either side is filtered.
    /// </summary>
    protected override void GetToolTipInfo(ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      GridHitInfo info = mainView.CalcHitInfo(e.ControlMousePosition);

      if (!info.InRowCell)
        return;

      DataRow row = mainView.GetDataRow(info.RowHandle);

      if (row == null)
        return;

      DataComparisonObject obj = row["Object"] as DataComparisonObject;

      if (info.Column.FieldName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
      {
        if (!string.IsNullOrEmpty(obj.ErrorMessage))
        {
          e.Info = new ToolTipControlInfo(mainView,
            obj.ErrorMessage, GlossaryRes.Error, ToolTipIconType.Error);
          return;
        }

        if (!string.IsNullOrEmpty(obj.ValidityDescription))
        {
          e.Info = new ToolTipControlInfo(mainView,
            obj.ValidityDescription, GlossaryRes.Warning, ToolTipIconType.Warning);
          return;
        }
      }
      else if (info.Column.FieldName == "Filter")
      {
        if (obj.IsSourceFiltered || obj.IsTargetFiltered)
        {
          e.Info = new ToolTipControlInfo(obj,
            CompareUtils.GetFullFilter(obj, true), CompareSR.FilterCmdToolTip);
          e.Info.ToolTipImage = ServiceManager.Images.GetImage(1829);
        }
      }
    }

    /// <summary>
    /// Grouping is always by the status column.
    /// </summary>
    protected override void UpdateGrouping()
    {
      mainView.GroupByStatusColumn();
    }

    /// <summary>
    /// Synchronizes the details area with the grid focus; it does nothing while an operation runs.
    /// A results tab is chosen only when focus moved to another column and that column is the
    /// include or a count column; otherwise no tab is passed. The remembered column is updated in
    /// finally, so the next call sees no change until focus moves again.
    /// </summary>
    protected override void UpdateDetails()
    {
      if (RunningOperation)
        return;

      Stopwatch sw = Stopwatch.StartNew();

      Cursor currentCursor = Cursor;
      Cursor = Cursors.WaitCursor;

      try
      {
        // Group rows and invalid handles give no object, so the results control is cleared.
        bool rowFocusedCondition = mainView.IsValidRowHandle(mainView.FocusedRowHandle)
          && !mainView.IsGroupRow(mainView.FocusedRowHandle);

        string focusedColumnFieldName = mainView.FocusedColumn.FieldName;
        
        DataComparisonResultTab? selectedTab = previousGridFocusedColumn != mainView.FocusedColumn.ColumnHandle &&
          rowFocusedCondition
        && (focusedColumnFieldName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"
        || focusedColumnFieldName == "Different"
        || focusedColumnFieldName == "InSource"
        || focusedColumnFieldName == "InTarget"
        || focusedColumnFieldName == "Equal"
        || focusedColumnFieldName == "Conflict")
          ? ConvertDataCompareGridViewColumnNameToDataComparisonResultTab(focusedColumnFieldName)
          : new DataComparisonResultTab?();

        var obj = rowFocusedCondition ? SelectedComparisonObject : null;
        dataComparisonResultsControl.SetComparisonObject(obj, selectedTab);

        FocusMainGrid();
      }
      finally
      {
        Cursor = currentCursor;
        previousGridFocusedColumn = mainView.FocusedColumn.ColumnHandle;

      }
      UpdateDetailsPanelButtons();

      // A negative handle means no data row, so the source/target labels are hidden. Otherwise the
      // labels show each side's display name and type, and sides that are null keep their earlier
      // values.
      if (mainView.FocusedRowHandle < 0)
      {
        DetailsToolbar.SetLabelsVisible(false);
      }
      else
      {
        DataRow dr = mainView.GetDataRow(mainView.FocusedRowHandle);
        if (dr != null)
        {
          DataComparisonObject o = (DataComparisonObject)dr["Object"];
          if (o.Source != null)
          {
            DetailsToolbar.SourceObjectName = o.GetObjectFullName(
              GetFullNamePurpose.Display, o.Source);
            DetailsToolbar.SourceObjectType = o.Source.ObjectType;
          }
          if (o.Target != null)
          {
            DetailsToolbar.TargetObjectName = o.GetObjectFullName(
              GetFullNamePurpose.Display, o.Target);
            DetailsToolbar.TargetObjectType = o.Target.ObjectType;
          }

          DetailsToolbar.ComparisonState = o.State;
          DetailsToolbar.SetLabelsVisible(true);
        }
      }

      base.UpdateDetails();
    }

    /// <summary>
    /// Adds one grid row for an object, with values in the column order defined in
    /// SetupGridContent. Objects excluded from comparison or without a result are skipped. So are
    /// objects with no compared columns, unless they carry mapping errors, which keeps error rows
    /// visible.
    /// </summary>
    protected void AddResult(DataComparisonObject o)
    {
      if (!o.IncludeInComparison || o.ComparisonResult == null)
        return;

      if (o.CompareColumns.Count == 0 &&
        (o.Validity & ValidityType.MappingErrors) != ValidityType.MappingErrors)
        return;

      // Names and owners stay empty for a side the object does not have, such as a table that
      // exists only in the target.
      string sourceObjectName = string.Empty;
      string sorceSchema = string.Empty;
      string targetObjectName = string.Empty;
      string targetSchema = string.Empty;

      if (o.Source != null)
      {
        DbObject srcObject = (DbObject)o.Source;
        sourceObjectName = srcObject.Name;
        sorceSchema = srcObject.Owner;
      }
      if (o.Target != null)
      {
        DbObject trgObject = (DbObject)o.Target;
        targetObjectName = trgObject.Name;
        targetSchema = trgObject.Owner;
      }
      gridContent.Rows.Add(
        new ComparisonObjectCheckable(o),
        o,
        sorceSchema,
        sourceObjectName,
        new ComparisonStateCheckable(o, ComparisonState.Target),
        new ComparisonStateCheckable(o, ComparisonState.Different),
        new ComparisonStateCheckable(o, ComparisonState.Source),
        !string.IsNullOrEmpty(o.ValidityDescription) || !string.IsNullOrEmpty(o.ErrorMessage)
          ? CompareSR.NA
          : o.ComparisonResult.EqualRecordCount.ToString("N0", CultureInfo.CurrentCulture),
        $"{o.ComparisonResult.ConflictedSourceRecordCount}|{o.ComparisonResult.ConflictedTargetRecordCount}",
        targetObjectName,
        targetSchema,
        null,
        o.IncludedDifferentRecordCount,
        o.IncludedSourceRecordCount,
        o.IncludedTargetRecordCount,
        DataComparisonRepositoryItemIncludeEdit.EnabledFor(o),
        CompareUtils.GetComparisonStateName(o.State)
        );
    }

    /// <summary>
    /// Applies the comparison options to the results tabs and the grid columns. The column order
    /// is: include check, filter, source owner and name, the four count columns, conflict, target
    /// name and owner. Owner columns get -1 when ShowOwnerColumn is false, so with owners shown
    /// TargetOwner gets 10 and without them TargetObject ends at 8. Conflict is hidden until
    /// FillResultsGrid finds conflicts.
    /// </summary>
    private void UpdateDataResultsControl()
    {
      IOptionGroup optionGroup = Comparison.Options;
      bool showSource = (bool)optionGroup.GetValue("CheckOnlyInSource");
      bool showDifferent = (bool)optionGroup.GetValue("CheckDifferent");
      bool showTarget = (bool)optionGroup.GetValue("CheckOnlyInTarget");
      bool showEqual = (bool)optionGroup.GetValue("CheckIdentical");
      dataComparisonResultsControl.UpdateTabsVisibility(false, showSource, showDifferent,
        showTarget, showEqual);
      int index = 0;
      mainView.BeginUpdate();
      try
      {
        mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"].VisibleIndex = index++;
        mainView.Columns["Filter"].VisibleIndex = index++;
        mainView.Columns["SourceOwner"].VisibleIndex = ShowOwnerColumn ? index++ : -1;
        mainView.Columns["SourceObject"].VisibleIndex = index++;
        mainView.Columns["InSource"].VisibleIndex = index++;
        mainView.Columns["Different"].VisibleIndex = index++;
        mainView.Columns["Equal"].VisibleIndex = index++;
        mainView.Columns["InTarget"].VisibleIndex = index++;
        mainView.Columns["Conflict"].VisibleIndex = index++;
        mainView.Columns["TargetObject"].VisibleIndex = index++;
        mainView.Columns["TargetOwner"].VisibleIndex = ShowOwnerColumn ? index++ : -1;

        mainView.Columns["Different"].Visible = showDifferent;
        mainView.Columns["InSource"].Visible = showSource;
        mainView.Columns["InTarget"].Visible = showTarget;
        mainView.Columns["Equal"].Visible = showEqual;
        mainView.Columns["Conflict"].Visible = false;

      }
      finally
      {
        mainView.EndUpdate();
      }
    }

    /// <summary>
    /// Makes this view's results control the active large-object control whenever focus enters the
    /// control.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
      ServiceManager.GetService<IDataViewService>().ActiveLobDataControl = dataComparisonResultsControl;

      base.OnEnter(e);
    }

    /// <summary>
    /// Closes any large-object data display of the results control when focus leaves.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
      
      dataComparisonResultsControl.DismissLobData();

      base.OnLeave(e);
    }

    /// <summary>
    /// Sets the report type to data comparison and includes all objects. Identical objects can be
    /// offered only when the Different, only-in-source and only-in-target options are all enabled.
    /// </summary>
    protected override ComparisonReportOptionGroup CraeteComaprisonReportOptions()
    {
      var options = base.CraeteComaprisonReportOptions();

      var cmpOptions = Comparison.Options;

      options.ReportType = ReportType.DataCompare;
      options.CanIncludeComparisonSettings = true;
      options.IncludeObjects = ReportIncludeObjects.All;

      options.CanIncludeIdenticalObjects =
       (bool)cmpOptions.GetValue("CheckDifferent") &&
       (bool)cmpOptions.GetValue("CheckOnlyInSource") &&
       (bool)cmpOptions.GetValue("CheckOnlyInTarget");

      return options;
    }

    /// <summary>
    /// Builds a report through a dialog. The previous report settings are loaded from the current
    /// user's registry, and a default path is made from the last file's folder, or the Personal
    /// folder, plus the document name. After rendering, the settings are written back, creating the
    /// key if it was missing, and the file is optionally opened.
    /// </summary>
    protected override void GenerateComparisonReport()
    {
      if (!ServiceManager.Features.IsAvailable("ComparerReport"))
      {
        SytaTorUtils.ShowNotSupportedMessage(CompareSR.ComparisonReportNotSupported);
      }

      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Generate comparison report.", Document.Name);

      var selectionOptions = CraeteComaprisonReportOptions();
      string keyName = ServiceManager.Shell.GetRegistryRoot() +
       "Dialogs\\DataComparisonReportForm";
      RegistryKey rkey = Registry.CurrentUser.OpenSubKey(keyName);
      selectionOptions.Load(rkey);
      string directory = null;
      // Path.GetDirectoryName returns null for a root such as "C:\", and in that case the stored
      // path itself is used as the folder.
      if (!string.IsNullOrEmpty(selectionOptions.FilePath))
         directory = Path.GetDirectoryName(selectionOptions.FilePath)
         ?? selectionOptions.FilePath;
      else
        directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      selectionOptions.FilePath = Path.Combine(directory, Document.Name);      

      var DataCompareReportform = new DataComparisonReportForm(selectionOptions);
      if (DataCompareReportform.ShowDialog() != DialogResult.OK)
        return;

      IReportRenderer renderer = CreateRenderer(selectionOptions);
      try
      {
        Comparison.ReportBuilder.RenderReport(renderer);

        if (rkey == null)
        {
          Registry.CurrentUser.CreateSubKey(keyName);
        }
        selectionOptions.Save(Registry.CurrentUser.OpenSubKey(keyName, true));

        ServiceManager.Messages.ShowInformation(
          ServiceManager.MainWindow,
          CompareSR.ComparisonReportGenerateSuccess);

        if (selectionOptions.ViewReportAfterGeneration)
        {
          // Failures to open the file that the shell can explain become a warning; any other
          // exception is rethrown to the outer handler.
          try
          {
            System.Diagnostics.Process.Start(selectionOptions.FilePath);
          }
          catch (Exception exc)
          {
            Tracer.WriteException(exc);

            if (exc is Win32Exception || exc is FileNotFoundException || exc is ObjectDisposedException)
              ServiceManager.Messages.ShowWarning(null, exc.Message);
            else
              throw;
          }
        }
      }
      catch (Exception exc)
      {
        // File system and access errors are rethrown as MessageException, keeping the original as
        // the inner exception; the renderer is disposed in every case.
        if (exc is IOException || exc is UnauthorizedAccessException)
          throw new MessageException(exc.Message, exc);
        else
          throw;
      }
      finally
      {
        if (renderer is IDisposable)
          ((IDisposable)renderer).Dispose();
      }
    }

    /// <summary>
    /// Opens the comparison wizard to change settings, optionally focused on one object. The
    /// current comparison is copied into a fresh instance, so editing never changes the live one.
    /// When the wizard ran and will compare or describe, the earlier comparison is disposed.
    /// </summary>
    private void EditComparisonObjectProperties(DataComparisonObject selectedObject)
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Change properties.", Document.Name);

      var wizard = Container.Resolve<IDataComparisonWizard>() as DataComparisonWizard;
      DataComparisonWizardController controller = wizard.Controller;
      DatabaseComparison<DataComparisonObject> previousComparison = Comparison;

      // Without a comparison or either provider, the wizard starts from a new, unfilled
      // comparison.
      if (Comparison == null || Comparison.SourceProvider == null || Comparison.TargetProvider == null)
      {
        controller.DataComparison = Container.Resolve<IDataComparison>() as DataComparison;
      }
      else
      {
        var comparisonCopy = Container.Resolve<IDataComparison>() as DataComparison;
        Comparison.CopyTo(comparisonCopy);
        controller.DataComparison = comparisonCopy;

        // Unless the connection changed, a new comparison is requested only when the grid is
        // empty; an existing result needs no operation.
        if (!ConnectionChanged)
          controller.CompareOperations = gridContent.Rows.Count == 0
            ? CompareOperationType.Compare
            : CompareOperationType.None;

        // A cancelled run that produced no objects also asks for a describe step.
        if (Comparison.IsCancelRequested &&
          (Comparison.Result.ComparisonObjects == null || Comparison.Result.ComparisonObjects.Count == 0))
          controller.CompareOperations |= CompareOperationType.Describe;
      }

      if (Synchronization != null)
      {
        controller.DataSynchronization = (DataSynchronization)Synchronization;
        controller.DataSynchronization.SourceToTargetDirection = showFromSource;
      }

      controller.Document = Document;
      wizard.SetProperty("Caption", CompareSR.DataComparisonWizardChangePropertiesCaption);
      wizard.SetProperty("SelectedObject", selectedObject);
      bool executed = wizard.Execute();

      if (controller.CompareOperations != CompareOperationType.None && executed)
        previousComparison?.Dispose();

      // Cancelling while the grid is empty shows the empty-state control again.
      if (!executed && gridContent.Rows.Count == 0)
        ShowEmptyControl(true, false);
    }

    /// <summary>
    /// Subclasses return false to hide both owner columns; UpdateDataResultsControl then gives them
    /// visible index -1.
    /// </summary>
    protected virtual bool ShowOwnerColumn
    {
      get { return true; }
    }
    /// <summary>
    /// Callback for the file strategy. It shows a save dialog for .sql files starting at the given
    /// name, without an overwrite prompt. A chosen name is stored in both the file and editor name
    /// options and returned; cancelling returns null.
    /// </summary>
    private string TryGetSynchronizationFile(string fileName)
    {
      FileDialogWithEncoding dialog = new FileDialogWithEncoding();
      dialog.OverwritePrompt = false;
      dialog.InitialDirectory = Path.GetDirectoryName(fileName);
      dialog.FileName = fileName;
      dialog.DefaultExt = ".sql";
      dialog.Filter = DbStringsRes.SqlFileFilter;
      dialog.FilterIndex = 0;
      dialog.RestoreDirectory = true;

      if (dialog.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
      {
        var synchronization = (DataSynchronization)Synchronization;
        synchronization.Options.SetValue("SynchronizationEditorFileName", dialog.FileName);
        synchronization.Options.SetValue("SynchronizationFileName", dialog.FileName);
        return dialog.FileName;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Applies a sync direction to the view. It swaps the only-in-source and only-in-target
    /// captions, sets each object's direction, rebuilds each object's mapping errors, refreshes
    /// filter texts and check headers, and passes the direction to the results control. Without
    /// bound data only the captions and the panel image change.
    /// </summary>
    protected virtual void ChangeDirection(bool sourceToTarget)
    {
      if (Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Change direction to {1}.", Document.Name, sourceToTarget ? "source to target" : "target to source");

      Comparison.SourceToTargetDirection = showFromSource;

      mainView.Columns["InSource"].Caption =
        sourceToTarget ? CompareSR.OnlySource : CompareSR.OnlyTarget;

      mainView.Columns["InTarget"].Caption =
        sourceToTarget ? CompareSR.OnlyTarget : CompareSR.OnlySource;

      PanelTop.UpdateDirectionImage();
      
      if (mainView.DataSource == null)
        return;

      var typesCompatibility = Container.Resolve<TypesCompatibility>();
      Dictionary<IDbTable, List<DataComparisonObject>> items = new Dictionary<IDbTable, List<DataComparisonObject>>();

      var mappingErrors = new List<IError>();
      IErrorListService errorList;

      ServiceManager.StatusBar.SetText(SR.ProcessingErrors);

      mainView.BeginUpdate();
      try
      {
        DataView dataView = (DataView)mainView.DataSource;
        mappingErrors = new List<IError>(dataView.Table.Rows.Count);
        errorList = ServiceManager.GetService<IErrorListService>();

        foreach (DataRow row in dataView.Table.Rows)
        {
          DataComparisonObject dataComparisonObject = (DataComparisonObject)row["Object"];
          // In the reverse direction, includable objects are grouped by their source table to find
          // tables that several objects map to.
          if (!showFromSource && dataComparisonObject.CanIncludeInScript)
          {
            List<DataComparisonObject> list;

            if (items.TryGetValue(dataComparisonObject.Source, out list))
              list.Add(dataComparisonObject);
            else
            {
              list = new List<DataComparisonObject>();
              list.Add(dataComparisonObject);
              items[dataComparisonObject.Source] = list;
            }
          }

          dataComparisonObject.Direction = sourceToTarget ? SyncDirection.SourceToTarget : SyncDirection.TargetToSource;

          // Old comparison errors for this object are removed before its mappings are checked
          // again, so errors are not listed twice.
          if (errorList != null)
            errorList.RemoveErrors(new Predicate<IError>((error) => error is ComparisonError && ((ComparisonError)error).ComparisonObject == dataComparisonObject));


          mappingErrors.AddRange(
            CompareUtils.CheckDataComparisonColumnsForErrors(Document, dataComparisonObject,
              sourceToTarget, Document.Moniker));

          // Filter text is only computed while the column is visible, and line breaks become
          // spaces to fit a single grid cell.
          if (mainView.Columns["Filter"].Visible)
            row["Filter"] = CompareUtils.GetFullFilter(dataComparisonObject, sourceToTarget).Replace(Environment.NewLine, " ");

        }
        foreach (var dataComparisonObject in items.Values)
        {
          // A source table that maps to more than one target cannot receive data from all of them.
          // For example, table T mapped from A and B flags both objects, and each is blocked from
          // the script with an error message.
          if (dataComparisonObject.Count != 1)
          {
            foreach (var o in dataComparisonObject)
            {
              o.CanIncludeInScript = false;
              o.ErrorMessage = string.Format(CultureInfo.CurrentCulture, CompareSR.OneToManyMappingDirrectionError,
                SytaTorUtils.GetStringResourceByType(o.Source.ObjectType, false), o.Source.FullName);

              // The error entry is only created when the error list service was found.
              if (errorList != null)
              {
                ComparisonError error = new ComparisonError(Document, ErrorCategory.Mapping, o.ErrorMessage, Document.Moniker, o);
                mappingErrors.Add(error);
              }
            }
          }
        }

        if (mappingErrors.Count > 0)
          ServiceManager.ErrorList.Add(mappingErrors);
      }
      finally
      {
        mainView.EndUpdate();

        // Check header states are refreshed after EndUpdate, because the direction change can
        // alter what each object may include.
        mainView.UpdateCheckStates(mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"]);
        mainView.UpdateCheckStates(mainView.Columns["Different"]);
        mainView.UpdateCheckStates(mainView.Columns["InSource"]);
        mainView.UpdateCheckStates(mainView.Columns["InTarget"]);
        ServiceManager.StatusBar.SetText(string.Empty);
      }

      // The error list is shown without taking focus when any mapping error was found.
      if (mappingErrors.Count > 0)
        ServiceManager.ErrorList.Window.ShowNoActivate();

      dataComparisonResultsControl.ChangeDirection(sourceToTarget);
    }

    /// <summary>
    /// Restarts the update timer with a short 50 interval, so details follow the new column soon
    /// after focus moves.
    /// </summary>
    protected override void OnMainViewFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
    {
      RestartUpdateTimer(50);
      base.OnMainViewFocusedColumnChanged(sender, e);
    }

    /// <summary>
    /// Registers this view's commands in the DocumentCompare group. All filter categories share one
    /// execute and one update handler that branch on the command name, and the four navigation
    /// commands share one handler.
    /// </summary>
    protected override void RegisterCommandHandlers()
    {
      base.RegisterCommandHandlers();

      RegisterCommandHandlers("ComparisonFilter", "DocumentCompare", null, Filter_Update);

      RegisterCommandHandlers("ComparisonFilterAll", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterDifferent", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterEqual", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterConflict", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterValid", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterInValid", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterSelected", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);
      RegisterCommandHandlers("ComparisonFilterUnSelected", "DocumentCompare", FilterCategory_Execute, FilterCategory_Update);

      RegisterCommandHandlers("ChangeSyncDirection", "DocumentCompare", ChangeSyncDirection_Execute, ChangeSyncDirection_Update);
      RegisterCommandHandlers("ShowObjectMapping", "DocumentCompare", ShowObjectMapping_Execute, ShowObjectMapping_Update);
      RegisterCommandHandlers("LockKeyColumns", "DocumentCompare", LockKeyColumns_Execute, LockKeyColumns_Update);
      RegisterCommandHandlers("DataCompareResultVisibleColumns", "DocumentCompare", VisibleColumns_Execute, null);
      RegisterCommandHandlers("DataCompareHideEmptyColumns", "DocumentCompare", HideEmptyColumns_Execute, HideEmptyColumns_Update);
      RegisterCommandHandlers("NavigateNextDifference", "DocumentCompare", NavigateDifference_Execute, null);
      RegisterCommandHandlers("NavigatePreviousDifference", "DocumentCompare", NavigateDifference_Execute, null);
      RegisterCommandHandlers("NavigateNextDifferenceInColumn", "DocumentCompare", NavigateDifference_Execute, null);
      RegisterCommandHandlers("NavigatePreviousDifferenceInColumn", "DocumentCompare", NavigateDifference_Execute, null);
      RegisterCommandHandlers("HideUnmodifiedColumns", "DocumentCompare", HideUnmodifiedColumns_Execute, HideUnmodifiedColumns_Update);
    }

    /// <summary>
    /// The toolbar flag is the stored value, and the command's check mark mirrors it.
    /// </summary>
    private void HideUnmodifiedColumns_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      sender.Checked = DataDetailsToolbar.HideUnmodifiedColumns;
    }

    private void HideEmptyColumns_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      sender.Checked = DataDetailsToolbar.HideEmptyColumns;
    }

    /// <summary>
    /// Toggles the toolbar flag and copies it to the results control so both agree.
    /// </summary>
    private void HideEmptyColumns_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      this.DataDetailsToolbar.HideEmptyColumns = !this.DataDetailsToolbar.HideEmptyColumns;
      this.dataComparisonResultsControl.HideEmptyColumns = this.DataDetailsToolbar.HideEmptyColumns;
    }

    /// <summary>
    /// Only available when the feature is enabled; otherwise a not-supported message is shown. The
    /// flag is saved by WriteCustomTag, so toggling it marks the document modified.
    /// </summary>
    private void HideUnmodifiedColumns_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      if (!ServiceManager.Features.IsAvailable("DataComparerHideUnmodifiedColumns"))
      {
        CompareUtils.ShowNotSupportedMessage(ServiceManager.Shell.ProductInfo, CompareSR.NotSupportedHideUnmodifiedColumns);
        return;
      }

      this.DataDetailsToolbar.HideUnmodifiedColumns = !this.DataDetailsToolbar.HideUnmodifiedColumns;
      this.dataComparisonResultsControl.HideUnmodifiedColumns = this.DataDetailsToolbar.HideUnmodifiedColumns;
      this.Document.SetModified(true);
    }

    private void VisibleColumns_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      this.dataComparisonResultsControl.ChangeVisibleColumns();
    }

    /// <summary>
    /// Handles a check change inside the results control. If the tab's grid column is a check
    /// column, that column's cell and header states are refreshed. A change in one of the three
    /// record-kind columns also refreshes the include column, which sums them. Totals are then
    /// recounted and the document marked modified.
    /// </summary>
    private void dataComparisonResultsControl_ResultGridCheckChanged(object sender, DataComparisonResultTab e)
    {
      string columnName = ConvertDataComparisonResultTabToDataCompareGridViewColumnName(e);

      if (columnName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"
        || columnName == "InSource"
        || columnName == "InTarget"
        || columnName == "Different")
      {
        GridColumn column = mainView.Columns[columnName];
        mainView.UpdateCheckStates(column);
        mainView.InvalidateColumnHeader(column);

        if (columnName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
        {
          GridColumn allColumn = mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"];
          mainView.UpdateCheckStates(allColumn);
          mainView.InvalidateColumnHeader(allColumn);
        }

        mainView.UpdateCurrentRow();
      }

      UpdateGridData();
      Document.SetModified(true);
    }

    /// <summary>
    /// Moves grid focus to the column matching the selected results tab, but only when the grid
    /// column has not changed since the last details update. Storing the new handle means the
    /// details update caused by that focus change sees no column change, so no tab is sent back and
    /// no loop starts.
    /// </summary>
    private void dataComparisonResultsControl_SelectedTabChanged(object sender, DataComparisonResultTab e)
    {
      UpdateDetailsPanelButtons();

      if (mainView != null && previousGridFocusedColumn != mainView.FocusedColumn.ColumnHandle)
        return;

      mainView.FocusedColumn = mainView.Columns[ConvertDataComparisonResultTabToDataCompareGridViewColumnName(e)];
      previousGridFocusedColumn = mainView.FocusedColumn.ColumnHandle;
    }

    /// <summary>
    /// Handles a single cell check in the grid. Toggling the include column refreshes the three
    /// record-kind columns; toggling one of those refreshes the include column. The results control
    /// and the totals follow, and the document is marked modified once.
    /// </summary>
    void CheckChanged(object sender, CheckChangedEventArgs e)
    {
      if (groupCheckToggling)
        return;

      if (e.Column == mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"])
      {
        mainView.UpdateCheckStates(mainView.Columns["Different"]);
        mainView.UpdateCheckStates(mainView.Columns["InSource"]);
        mainView.UpdateCheckStates(mainView.Columns["InTarget"]);
      }
      else
      {
        mainView.UpdateCheckStates(mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"]);
      }

      dataComparisonResultsControl.UpdateCheckStates();
      UpdateGridData();
      if (!Document.Modified)
        Document.SetModified(true);
    }

    /// <summary>
    /// Ends a group toggle. The flag is cleared first, so UpdateGridData, which returns while it is
    /// set, recounts the totals here.
    /// </summary>
    void GroupCheckToggled(object sender, GroupCheckToggledEventArgs e)
    {
      groupCheckToggling = false;

      if (e.Column == mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"])
      {
        mainView.UpdateCheckStates(mainView.Columns["Different"]);
        mainView.UpdateCheckStates(mainView.Columns["InSource"]);
        mainView.UpdateCheckStates(mainView.Columns["InTarget"]);
      }
      else
      {
        mainView.UpdateCheckStates(mainView.Columns["{5A187EF9-D2FB-4B56-863A-C23A24D086AA}"]);
      }
      dataComparisonResultsControl.UpdateCheckStates();
      UpdateGridData();

      if (!Document.Modified)
        Document.SetModified(true);
    }

    /// <summary>
    /// Starts the suppression window that GroupCheckToggled closes.
    /// </summary>
    void BeforeGroupCheckToggle(object sender, GroupCheckToggledEventArgs e)
    {
      groupCheckToggling = true;
    }

    /// <summary>
    /// A double click on a source or target name cell opens the object mapping, the same as the
    /// ShowObjectMapping command.
    /// </summary>
    void MainView_DoubleClick(object sender, EventArgs e)
    {
      CheckColumnGridView view = (CheckColumnGridView)sender;
      DXMouseEventArgs ea = (DXMouseEventArgs)e;
      GridHitInfo info = view.CalcHitInfo(ea.Location);

      if (info.InRowCell)
      {
        if (info.Column.FieldName == "SourceObject"
          || info.Column.FieldName == "TargetObject")
        {
          InvokeCommand(ServiceManager.Commands
            .FindCommand("ShowObjectMapping", "DocumentCompare"), sender);
        }
      }
    }


    private void ChangeSyncDirection_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      OnDirectionChanged();
    }

    /// <summary>
    /// Flips the direction and applies it; subclasses can override to react to direction changes.
    /// </summary>
    protected virtual void OnDirectionChanged()
    {
      showFromSource = !showFromSource;
      ChangeDirection(showFromSource);
    }

    /// <summary>
    /// Direction can only be changed when the grid shows rows, and the top panel's arrow button is
    /// given the same state.
    /// </summary>
    private void ChangeSyncDirection_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      sender.Visible = true;
      sender.Enabled = PanelTop.ChangeDirectionEnabled = mainView.RowCount > 0;
    }

    private void ShowObjectMapping_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      sender.Visible = true;
      sender.Enabled = Comparison.IsMetadataProvidersValid;
    }

    /// <summary>
    /// Opens the properties wizard focused on the object in the focused row, or on none when no
    /// data row is focused. isChangingProprties is set for the duration and reset in finally.
    /// </summary>
    private void ShowObjectMapping_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      try
      {
        isChangingProprties = true;

        DataRow row = mainView.GetFocusedDataRow();
        DataComparisonObject obj = row == null ? null : row["Object"] as DataComparisonObject;
        EditComparisonObjectProperties(obj);
      }
      finally
      {
        isChangingProprties = false;
      }
    }

    private void LockKeyColumns_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      sender.Checked = DataDetailsToolbar.KeyColumnsLocked;
    }

    private void LockKeyColumns_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      this.DataDetailsToolbar.KeyColumnsLocked = !this.DataDetailsToolbar.KeyColumnsLocked;
      this.dataComparisonResultsControl.KeyColumnsLocked = this.DataDetailsToolbar.KeyColumnsLocked;
    }

    /// <summary>
    /// Filtering is enabled only for a valid comparison with at least one successfully compared
    /// object.
    /// </summary>
    private void Filter_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      sender.Visible = true;
      sender.Enabled = Enabled && IsValidComparison && Comparison.Result.SuccessfulObjectsCount > 0;
    }

    private void FilterCategory_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      OnFilterCategoryClick(sender);
    }

    /// <summary>
    /// Check marks mirror the FilterState flags; All is checked only when no flag is set. The
    /// Conflict command is visible only while the Conflict column is. Every category is enabled
    /// only when the table has rows.
    /// </summary>
    private void FilterCategory_Update(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      switch (sender.Name)
      {
        case "ComparisonFilterAll":
          {
            sender.Checked = this.FilterState == SytaTor.Compare.FilterState.None;
            break;
          }
        case "ComparisonFilterDifferent":
          {
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Different) > 0;
            break;
          }
        case "ComparisonFilterEqual":
          {
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Equal) > 0;
            break;
          }
        case "ComparisonFilterSelected":
          {
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Selected) > 0;
            break;
          }
        case "ComparisonFilterUnSelected":
          {
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Unselected) > 0;
            break;
          }
        case "ComparisonFilterConflict":
          {
            sender.Visible = mainView.Columns["Conflict"].Visible;
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Conflict) > 0;
            break;
          }
        case "ComparisonFilterValid":
          {
            sender.Visible = true;
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Valid) > 0;
            break;
          }
        case "ComparisonFilterInValid":
          {
            sender.Visible = true;
            sender.Checked = (this.FilterState & SytaTor.Compare.FilterState.Invalid) > 0;
            break;
          }
      }

      sender.Enabled = gridContent.Rows.Count > 0;
    }

    /// <summary>
    /// The first argument is true for whole-record navigation and false for the "InColumn"
    /// variants; the second is true for "Next". For example, NavigatePreviousDifferenceInColumn
    /// passes false and false.
    /// </summary>
    private void NavigateDifference_Execute(ICommand sender, ref CommandStatus commandStatus, object argument)
    {
      dataComparisonResultsControl.NavigateDifference(sender.Name == "NavigateNextDifference" || sender.Name == "NavigatePreviousDifference", sender.Name == "NavigateNextDifference" || sender.Name == "NavigateNextDifferenceInColumn");
    }

    protected override void OnExpandCollapseDetails()
    {
      base.OnExpandCollapseDetails();
      UpdateDetailsPanelButtons();
    }

    /// <summary>
    /// The requested operation type is not used; a data-comparison presenter over the current
    /// comparison is always returned.
    /// </summary>
    protected override IComparisonProgressViewPresenter CreateProgressViewPresenter(ComparisonOperationType operationType)
    {
      return new DataComparisonProgressViewPresenter(ComparisonOperationType.DataComparison, (DataComparison)Comparison);
    }

    protected override IComparisonProgressViewPresenter CreateProgressViewPresenter(SynchronizeType synchronizeType)
    {
      return new DataSynchronizationProgressViewPresenter(synchronizeType, (DataSynchronization)Synchronization);
    }

    #region ISearchable Members
    /// <summary>
    /// Receives a result produced by FindAll, which wraps each result in TargetResult, so the cast
    /// expects that type. The result is unwrapped and navigation happens only when it belongs to
    /// the control that found it.
    /// </summary>
    public void GoToResult(ISearchResult searchResult)
    {
      searchResult = ((TargetResult)searchResult).InnerResult;
      if((searchResult.Moniker == searchResult.Target.Moniker))
      {
        searchResult.Target.GoToResult(searchResult);
      }
    }

    /// <summary>
    /// Only Find and FindAll are offered; the mark, replace, highlight and tracking members below
    /// do nothing and return false or 0.
    /// </summary>
    public FindReplaceOperations SupportedOperations
    {
      get { return FindReplaceOperations.Find | FindReplaceOperations.FindAll; }
    }

    public string Moniker
    {
      get { return this.Document.Moniker; }
    }

    public string DocumentView
    {
      get { return ((IDocumentViewControl)this).DocumentView.Name; }
    }

    public Guid EditorFactoryId
    {
      get { return Document.DocumentFactoryId; }
    }

    /// <summary>
    /// Text, emptiness and bounds come from whichever of the two controls the router currently
    /// points at.
    /// </summary>
    public string CurrentText
    {
      get { return instanceData.Target.CurrentText; }
    }

    public ITargetSelection TargetSelection
    {
      get { return instanceData.Target as ITargetSelection; }
    }

    public bool IsEmpty
    {
      get { return instanceData.Target.IsEmpty; }
    }

    public Rectangle ContentRect
    {
      get { return instanceData.Target.ContentRect; }
    }

    public Rectangle ScreenRect
    {
      get { return instanceData.Target.ScreenRect; }
    }
    /// <summary>
    /// The search starts in the results control when it has focus, otherwise in the grid, and
    /// continues into the other control if nothing matches there.
    /// </summary>
    public bool Find(IFindReplaceParameters parameters)
    {
      ISearchable target = dataComparisonResultsControl.Focused ? (ISearchable)dataComparisonResultsControl : grid;
      return instanceData.Find(target, parameters);
    }

    public bool FindAll(IFindReplaceParameters parameters, ISearchResultSet results)
    {
      return instanceData.FindAll(parameters, results);
    }

    public bool FindNext()
    {
      return instanceData.FindNext();
    }

    public void HighlightMatch(TextSpan matchSpan)
    {
    }

    public int MarkAll(IFindReplaceParameters parameters, bool clearPrevious)
    {
      return 0;
    }

    public int ReplaceAll(IFindReplaceParameters parameters, ISearchResultSet results)
    {
      return 0;
    }

    public bool ReplaceCurrent(IFindReplaceParameters parameters)
    {
      return false;
    }

    public void TrackResults(IList<ISearchResult> results)
    {
    }

    #endregion

    /// <summary>
    /// Entering the results control makes it the starting point for the next search.
    /// </summary>
    private void dataComparisonResultsControl_Enter(object sender, EventArgs e)
    {
      instanceData.Update(dataComparisonResultsControl);
    }

    /// <summary>
    /// Grid focus makes the grid the search starting point and reasserts this view's results
    /// control as the large-object target.
    /// </summary>
    private void grid_GotFocus(object sender, EventArgs e)
    {
      ServiceManager.GetService<IDataViewService>().ActiveLobDataControl = dataComparisonResultsControl;      
      instanceData.Update(grid);
    }

    /// <summary>
    /// Entering the details panel also makes this view's results control the large-object target.
    /// </summary>
    private void PanelDetails_Enter(object sender, EventArgs e)
    {
      ServiceManager.GetService<IDataViewService>().ActiveLobDataControl = dataComparisonResultsControl;
    }

    /// <summary>
    /// Sort order of status groups: Different before Identical. Any other status gets IndexOf -1
    /// and sorts before both.
    /// </summary>
    private static readonly List<string> statusIndexes = new List<string>
    {
      GlossaryRes.Different, GlossaryRes.Identical
    };

    /// <summary>
    /// Custom sorting for the grid. A grouped Status column sorts by the position in statusIndexes;
    /// for example "Identical" against "Different" compares 1 to 0. Other sorted columns compare
    /// the numeric counts from the comparison result, not the cell text. Text would put "1,000"
    /// before "999"; the numbers put 999 first.
    /// </summary>
    protected override void OnCustomColumnSort(CustomColumnSortEventArgs e)
    {
      if ((e.Column.FieldName == "Status") && (e.Column.GroupIndex > -1))
      {
        e.Result = statusIndexes.IndexOf((string)e.Value1).CompareTo(statusIndexes.IndexOf((string)e.Value2));
        e.Handled = true;
      }
      else if (e.SortOrder != ColumnSortOrder.None)
      {

        var firstObject = (DataComparisonObject)((DataRowView)e.RowObject1).Row["Object"];
        var secondObject = (DataComparisonObject)((DataRowView)e.RowObject2).Row["Object"];

        var firstResult = firstObject.ComparisonResult;
        var secondResult = secondObject.ComparisonResult;

        if (e.Column.FieldName == "InSource")
          _sortByColumn = firstResult.SourceRecordCount.CompareTo(secondResult.SourceRecordCount);
        else if (e.Column.FieldName == "Different")
          _sortByColumn = firstResult.DifferentRecordCount.CompareTo(secondResult.DifferentRecordCount);
        else if (e.Column.FieldName == "InTarget")
          _sortByColumn = firstResult.TargetRecordCount.CompareTo(secondResult.TargetRecordCount);
        else if (e.Column.FieldName == "Equal")
          _sortByColumn = firstResult.EqualRecordCount.CompareTo(secondResult.EqualRecordCount);
        else if (e.Column.FieldName == "Conflict")
          _sortByColumn = (firstResult.ConflictedSourceRecordCount + firstResult.ConflictedTargetRecordCount).CompareTo(
            secondResult.ConflictedSourceRecordCount + secondResult.ConflictedTargetRecordCount);

        e.Result = _sortByColumn;
        e.Handled = true;
      }
    }

    /// <summary>
    /// Recomputes the top panel's "included of total" record counts, and does nothing during a
    /// group toggle. Included records are counted only for objects included in the script. The
    /// total adds source-only, target-only and different records but not equal ones. For example,
    /// 5/2/3 records with 5/1/0 included gives 6 of 10. Totals use long to avoid overflow on large
    /// tables.
    /// </summary>
    private void UpdateGridData()
    {
      if (groupCheckToggling)
        return;

      long includedRecordsCount = 0;
      long recordsCount = 0;

      for (int i = 0; i < gridContent.Rows.Count; i++)
      {
        var obj = gridContent.Rows[i]["Object"] as DataComparisonObject;

        if (obj.IncludeInScript)
        {
          includedRecordsCount += obj.ComparisonResult.IncludedDifferentRecordCount;
          includedRecordsCount += obj.ComparisonResult.IncludedSourceRecordCount;
          includedRecordsCount += obj.ComparisonResult.IncludedTargetRecordCount;
        }
        recordsCount += obj.ComparisonResult.SourceRecordCount;
        recordsCount += obj.ComparisonResult.TargetRecordCount;
        recordsCount += obj.ComparisonResult.DifferentRecordCount;
      }

      PanelTop.SelectedObjectsText =
        string.Format(CultureInfo.InvariantCulture, CompareSR.DataCompareTopPanelSection, includedRecordsCount, recordsCount);
    }

    /// <summary>
    /// Shows or hides the details toolbar buttons according to what the results control currently
    /// allows. It is skipped while the toolbar is collapsed, and OnExpandCollapseDetails calls it
    /// again after expanding.
    /// </summary>
    private void UpdateDetailsPanelButtons()
    {
      if (DataDetailsToolbar.Collapsed)
        return;

      DataDetailsToolbar.VisibleColumnsButtonVisible = dataComparisonResultsControl.AllowChangeVisibleColumns;
      DataDetailsToolbar.KeyColumnsLockedVisible = dataComparisonResultsControl.AllowChangeKeyColumnsLocked;
      DataDetailsToolbar.HideUnmodifiedColumnsVisible = dataComparisonResultsControl.AllowChangeHideUnmodifiedColumns;
      DataDetailsToolbar.DifferenceNavigatorVisible = dataComparisonResultsControl.AllowShowDifferenceNavigator;
      DataDetailsToolbar.HideEmptyColumnsVisible = dataComparisonResultsControl.AllowHideEmptyColumns;
    }

    /// <summary>
    /// Creates the results control, docks it into the details panel, and subscribes the grid check,
    /// group toggle and double-click handlers and the results control's check and tab events.
    /// </summary>
    private void InitializeComponent()
    {
      dataComparisonResultsControl = new DataComparisonResultsControl();
      SuspendLayout();

      MainView.CheckChanged += CheckChanged;
      MainView.BeforeGroupCheckToggle += BeforeGroupCheckToggle;
      MainView.GroupCheckToggled += GroupCheckToggled;
      MainView.DoubleClick += MainView_DoubleClick;

      dataComparisonResultsControl.Name = "DataComparisonResultsControl";
      dataComparisonResultsControl.Dock = DockStyle.Fill;
      dataComparisonResultsControl.ResultGridCheckChanged += dataComparisonResultsControl_ResultGridCheckChanged;
      dataComparisonResultsControl.SelectedTabChanged += dataComparisonResultsControl_SelectedTabChanged;

      PanelDetails.Name = "PanelDetails";
      PanelDetails.Controls.Add(dataComparisonResultsControl);
      PanelDetails.Enter += PanelDetails_Enter;

      Name = "DataComparisonControl";
      AutoScrollMinSize = new Size(300, 200);
      ResumeLayout(false);
    }

    /// <summary>
    /// Maps a grid column name to a results tab; the include check column maps to All. It is the
    /// inverse of the method below, and any other name throws NotSupportedException.
    /// </summary>
    private static DataComparisonResultTab ConvertDataCompareGridViewColumnNameToDataComparisonResultTab(string columnName)
    {
      if (columnName == "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}")
        return DataComparisonResultTab.All;
      else if (columnName == "Different")
        return DataComparisonResultTab.Different;
      else if (columnName == "InSource")
        return DataComparisonResultTab.SourceUnique;
      else if (columnName == "InTarget")
        return DataComparisonResultTab.TargetUnique;
      else if (columnName == "Equal")
        return DataComparisonResultTab.Equal;
      else if (columnName == "Conflict")
        return DataComparisonResultTab.Conflict;

      throw new NotSupportedException("DataCompareGridViewColumnName " + columnName);
    }

    /// <summary>
    /// Maps a results tab back to its grid column name, with All giving the include check column.
    /// Unknown tabs throw NotSupportedException.
    /// </summary>
    private static string ConvertDataComparisonResultTabToDataCompareGridViewColumnName(DataComparisonResultTab tab)
    {
      switch (tab)
      {
        case DataComparisonResultTab.All:
          return "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}";
        case DataComparisonResultTab.Different:
          return "Different";
        case DataComparisonResultTab.SourceUnique:
          return "InSource";
        case DataComparisonResultTab.TargetUnique:
          return "InTarget";
        case DataComparisonResultTab.Equal:
          return "Equal";
        case DataComparisonResultTab.Conflict:
          return "Conflict";
        default:
          throw new NotSupportedException(string.Format("DataComparisonResultTab {0}", tab));
      }
    }

    /// <summary>
    /// Wraps a search result found in one of this view's controls. It reports this view's moniker
    /// instead of the inner one, so a result from FindAll leads back here, where GoToResult unwraps
    /// it. The other properties pass through to the inner result.
    /// </summary>
    private class TargetResult : ISearchResult
    {
      private ISearchResult _innerResult;
      private ISearchable _target;

      public TargetResult(ISearchResult innerResult, ISearchable target)
      {
        InnerResult = innerResult;
        Target = target;
      }

      internal ISearchResult InnerResult
      {
        get { return _innerResult; }
        private set { _innerResult = value; }
      }

      public string Description
      {
        get { return InnerResult.Description; }
        set { InnerResult.Description = value; }
      }

      public string LocationInfo
      {
        get { return InnerResult.LocationInfo; }
        set { InnerResult.LocationInfo = value; }
      }

      public string MatchTextLine
      {
        get { return InnerResult.MatchTextLine; }
        set { InnerResult.MatchTextLine = value; }
      }

      /// <summary>
      /// Setting the moniker is ignored; it always comes from the wrapping target.
      /// </summary>
      public string Moniker
      {
        get { return Target.Moniker; }
        set { }
      }

      public string DocumentView
      {
        get { return InnerResult.DocumentView; }
      }

      public System.Guid EditorFactoryId
      {
        get { return InnerResult.EditorFactoryId; }
      }

      public SearchResultState State
      {
        get { return InnerResult.State; }
        set { InnerResult.State = value; }
      }

      public ISearchable Target
      {
        get { return _target; }
        private set { _target = value; }
      }

      public string TempFileName
      {
        get { return InnerResult.TempFileName; }
        set { InnerResult.TempFileName = value; }
      }
    }
    /// <summary>
    /// Collects results from both controls during FindAll, wrapping each as a TargetResult for this
    /// view. Merge then copies the wrapped results into the caller's set.
    /// </summary>
    private class TargetResultSet : ISearchResultSet
    {
      private readonly ISearchable _target;
      private readonly List<ISearchResult> _matches = new List<ISearchResult>();

      public TargetResultSet(ISearchable target)
      {
        _target = target;
      }
      public ISearchResult this[int index]
      {
        get { return _matches[index]; }
      }

      /// <summary>
      /// The set never reports itself incomplete, and setting the flag does nothing.
      /// </summary>
      public bool Incomplete
      {
        get { return false; }
        set { }
      }

      public int MatchesCount
      {
        get { return _matches.Count; }
      }

      public void Add(ISearchResult result)
      {
        _matches.Add(new TargetResult(result, _target));
      }

      public void Clear()
      {
        _matches.Clear();
      }

      /// <summary>
      /// The moniker argument is not used; all collected matches are returned.
      /// </summary>
      public IList<ISearchResult> GetResults(string moniker)
      {
        return _matches;
      }

      public void Merge(ISearchResultSet results)
      {
        foreach (ISearchResult item in _matches)
        {
          results.Add(item);
        }
      }
    }

    /// <summary>
    /// Runs a find across several searchable controls in turn, wrapping around. It starts from the
    /// control recorded by Update and stops after returning to that starting control without a
    /// match.
    /// </summary>
    private class ViewData<T> where T : class,ISearchable
    {
      private readonly ISearchable _target;
      private readonly T[] _targets;
      private IFindReplaceParameters _parameters;
      private bool _innerFind;
      private int firstTargetIndex = -1;
      private int targetIndex = -1;

      public ViewData(ISearchable target, params T[] targets)
      {
        _target = target;
        _targets = targets;
      }

      public T Target
      {
        // An index of -1 is replaced by 0 and stored, so reading Target before any Update points
        // at the first control.
        get { return _targets[targetIndex = targetIndex < 0 ? 0 : targetIndex]; }
      }

      public void Update(T target)
      {
        // Updates made while a control is searching are ignored, so a control that takes focus
        // during its own Find does not reset the starting point.
        if (!_innerFind)
          firstTargetIndex = targetIndex = Array.IndexOf(_targets, target);
      }

      public bool Find(T target, IFindReplaceParameters parameters)
      {
        _parameters = parameters;
        Update(target);
        // Searches the starting control first, then moves on to the others.
        return InnerFind(false) || NextTarget();
      }

      public bool FindAll(IFindReplaceParameters parameters, ISearchResultSet results)
      {
        // Every control adds its matches to a shared set, and the result is true when at least one
        // match was found.
        TargetResultSet all = new TargetResultSet(_target);
        foreach (var item in _targets)
        {
          item.FindAll(parameters, all);
        }
        all.Merge(results);
        return all.MatchesCount > 0;
      }

      public bool FindNext()
      {
        return InnerFind(true) || NextTarget();
      }

      private bool InnerFind(bool next)
      {
        _innerFind = true;
        try
        {
          return next ? Target.FindNext() : Target.Find(_parameters);
        }
        finally
        {
          _innerFind = false;
        }
      }

      private bool NextTarget()
      {
        // Advances with wraparound and stops when it reaches the starting index again. For
        // example, with two controls and a start at 1, the order is 1, then 0, then back to 1 and
        // false.
        if (++targetIndex == _targets.Length)
          targetIndex = 0;

        if (targetIndex == firstTargetIndex)
          return false;

        return InnerFind(false) || NextTarget();
      }
    }
    #region Overrides of ComparisonControl

    /// <summary>
    /// The view counts as a single searchable item, has no further search target, and is itself the
    /// search target.
    /// </summary>
    public override int ItemCount
    {
      get { return 1; }
    }

    public override ITextSearchProvider NextTarget
    {
      get { return null; }
    }

    public override ITextSearchProvider SearchTarget
    {
      get { return this; }
    }

    #endregion
  }
}
