/*
 * Drives a schema synchronization wizard: it registers six pages, decides which ones appear,
 * checks each page and the whole wizard before moving on, and can export the current setup to a
 * command-line settings editor. OnOptionsSet caches the base synchronization object in Sync and
 * sets the dependency and warning flags that CanShowPage reads. GetAdditionalDependencies,
 * IsDependencyCheckEnable and GetDependencyReasons call through Sync, so they need OnOptionsSet to
 * have run first. SaveAsCommandLine copies Sync's state into a newly resolved synchronization
 * object and passes it, together with the wizard options, to a modal editor form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.UI;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  /// <summary>
  /// Represents a wizard that allows users to synchronize db schemas.
  /// </summary>
  public class SchemaSynchronizationWizard : DatabaseSynchronizationWizard<SchemaComparisonObject> {
    #region Item fields declaration section

    // Private Instance Fields
    // -----------------------

    private bool FIsAdditionalDependency;
    /// <summary>
    /// Like FIsAdditionalDependency, this only turns true in OnOptionsSet and is never reset, so
    /// once warnings were found the Issues page stays available.
    /// </summary>
    private bool FIsWarnings;

    /// <summary>
    /// Null until OnOptionsSet assigns it, so the methods that delegate to it throw a
    /// NullReferenceException if they are called earlier.
    /// </summary>
    private SchemaSynchronization Sync;

    /// <summary>
    /// When true, moving forward from the output page hides every candidate page (see CanShowPage).
    /// </summary>
    private bool FDisablePages;

    #endregion Item fields declaration section

    #region Ctor and [Init/Destroy] section

    /// <summary>
    /// Initializes a new instance of this type.
    /// </summary>
    public SchemaSynchronizationWizard(IIocContainer container)
      : base(container) {
      // The same image id is passed to the command-line editor form in SaveAsCommandLine.
      HeaderImageId = 1830;
      Name = "SchemaSynchronizationWizard";
      MinimalSizeCorrection = new Point(190, 14);
    }
    #endregion Ctor and [Init/Destroy] section

    public bool DisablePages { get => FDisablePages; set => FDisablePages = value; }

    /// <summary>
    /// Gets warn list.
    /// </summary>
    /// <param name="resolvableOnly">Determines whether to return only resolvable warnings.</param>
    /// <returns>A collection of warning items.</returns>
    public ICollection<WarningInfo> GetWarningList(bool resolvableOnly) {
      // Reads the base-class synchronization object directly instead of the cached Sync field;
      // resolvableOnly=true is the filter that OnOptionsSet and ValidateQuickFixState use.
      return ((SchemaSynchronization)databaseSynchronization).GetWarningList(resolvableOnly);
    }

    public ICollection<ISchemaComparisonObject> GetAdditionalDependencies() {
      return Sync.GetAdditionalDependencies();
    }

    public bool IsDependencyCheckEnable(SchemaComparisonObject comparisonObject) {
      return Sync.IsDependencyCheckEnable(comparisonObject);
    }

    /// <summary>
    /// Both conditions are required: the command-line feature must be available and the IDE must
    /// not be ShellOnly.
    /// </summary>
    protected virtual bool AllowSaveToCommandLine
      => ServiceManager.Features.IsAvailable("SchemaComparerCmd")
      && ServiceManager.Shell.IdeType != IdeType.ShellOnly;

    /// <summary>
    /// Gets wizard caption.
    /// </summary>
    protected override string WizardCaption => CompareSR.SchemaSynchronizationWizardCaption;

    /// <summary>
    /// Occurs when wizard's options were set.
    /// </summary>
    protected override void OnOptionsSet() {
      base.OnOptionsSet();
      Sync = (SchemaSynchronization)databaseSynchronization;
      // Each check runs only while its flag is false, so a later options change that yields no
      // dependencies or warnings does not clear a flag that is already true.
      if (!FIsAdditionalDependency) {
        FIsAdditionalDependency = ((SchemaSynchronization)databaseSynchronization).GetAdditionalDependencies().Count > 0;
      }
      if (!FIsWarnings) {
        FIsWarnings = ((SchemaSynchronization)databaseSynchronization).GetWarningList(true).Count > 0;
      }
    }

    /// <summary>
    /// Gets general page type.
    /// </summary>
    protected virtual Type GeneralPageType => typeof(DatabaseSynchronizationOptionsPage<SchemaComparisonObject>);

    /// <summary>
    /// Gets output page type.
    /// </summary>
    protected virtual Type OutputPageType => typeof(SchemaSynchronizationOutputPage);

    /// <summary>
    /// Gets summary page type.
    /// </summary>
    protected virtual Type SummaryPageType => typeof(SchemaSynchronizationSummaryPage);

    /// <summary>
    /// Gets options page type.
    /// </summary>
    protected virtual Type OptionsPageType => GeneralPageType;

    /// <summary>
    /// Gets options page description.
    /// </summary>
    protected virtual string OptionsPageDescription => CompareSR.DatabaseSynchronizationOptionsPage_Description;

    public IDictionary<IDbObject, DependencyInfo> GetDependencyReasons(SchemaComparisonObject obj) {
      return Sync.GetDependencyReasons(obj);
    }

    public override void SaveAsCommandLine() {
      // Builds a separate synchronization instance from the current comparison result, options and
      // providers, so the command-line export works on its own copy of that state.
      var sync = (ISchemaSynchronization)Container.Resolve<ISchemaSynchronization>();
      ((SchemaSynchronization)sync).Initialize(Sync.ComparisonResult, Sync.Options, Sync.SourceProvider, Sync.TargetProvider);
      sync.DocumentBaseName = Sync.DocumentBaseName;
      // Becomes null if Sync is not an ISchemaMappingProvider or if any link in the chain is null;
      // the parameters then carry no schema map.
      IDictionary<string, IList<SchemaMappingObject>> map = (Sync as ISchemaMappingProvider)?.SchemaMapping?.MappingData?.SchemasMap;

      var optionsGroup = Container.Resolve<ComparisonReportFormatHelper>();
      optionsGroup.Initialize(ComparisonType.SchemaComparison);

      // The sync file is sent only for non-Direct types: Direct synchronization passes SyncFile as
      // null even when a file name is set.
      SynchronizeType syncType = Options.GetValue<SynchronizeType>("SynchronizeType");
      string syncFileName = Options.GetValue<string>("SynchronizationFileName");
      // Default options and CompFile are filled only for a wizard opened from a saved document;
      // otherwise they are null and only the current wizard options are used.
      CompareCommandLineParameters parameters = new CompareCommandLineParameters() {
        ComparisonType = ComparisonType.SchemaComparison,
        DefaultComparisonOptions = FromSavedDocument ? ((ComparisonOptionsContainer)(object)sync.Options).ComparisonOptions : null,
        DefaultSynchronizationOptions = FromSavedDocument ? ((ComparisonOptionsContainer)(object)sync.Options).SynchronizationOptions : null,
        ComparisonOptions = ((ComparisonOptionsContainer)(object)Options).ComparisonOptions,
        SynchronizationOptions = ((ComparisonOptionsContainer)(object)Options).SynchronizationOptions,
        SyncFile = syncType == SynchronizeType.Direct ? null : syncFileName,
        SynchronizeType = syncType,
        CompFile = FromSavedDocument ? SavedDocumentFilePath : null,
        ReportOptionGroup = optionsGroup.OptionGroup,
        TargetProvider = Sync.TargetProvider,
        SourceProvider = Sync.SourceProvider,
        SchemasMap = map
      };

      CmdSettingsEditorForm form = new CmdSettingsEditorForm(Container, 1830, UISR.SchemaComparison);
      ComparisonCmdEditorBuilder builder = Container.Resolve<ComparisonCmdEditorBuilder>(Container, parameters);
      form.Initialize(builder);
      form.SetHelpKeyword(DbHelpKeywords.SchemaComparisonCommandLine);
      form.ShowDialog();
    }

    /// <summary>
    /// Registers pages.
    /// </summary>
    protected override void RegisterPages() {
      // The page ids used here are the strings that CanShowPage and IsPageValid compare against,
      // so renaming one breaks those checks.
      RegisterPage(OutputPageType, "PageDatabaseSynchronizationOutput", GlossaryRes.Output,
        CompareSR.DatabaseSynchronizationOutputPage_Description, DbHelpKeywords.SchemaSynchronizationOutputPage);
      RegisterPage(OptionsPageType, "PageSchemaSynchronizationOptions",
        CompareSR.SchemaSynchronizationOptionsPageCaption, OptionsPageDescription,
        DbHelpKeywords.SchemaSynchronizationOptionsPage);
      RegisterPage(typeof(SchemaSynchronizationDependenciesPage), "PageSchemaSynchronizationDependencies",
        CompareSR.SchemaSynchronizationDependenciesPage_Caption,
        CompareSR.SchemaSynchronizationDependenciesPage_Description,
        DbHelpKeywords.SchemaSynchronizationDependenciesPage);
      RegisterPage(typeof(SchemaSynchronizationIssuesPage), "PageSchemaSynchronizationIssues",
        CompareSR.SchemaSynchronizationIssuesPage_Caption,
        CompareSR.SchemaSynchronizationIssuesPage_Description,
        DbHelpKeywords.SchemaSynchronizationIssuesPage);
      RegisterPage(typeof(SchemaSynchronizationAddtionalScriptsPage), "PageDatabaseSynchronizationAdditionalScripts",
        CompareSR.SchemaSynchronizationAddtionalScriptsPage_Caption,
        CompareSR.SchemaSynchronizationAddtionalScriptsPage_Description,
        DbHelpKeywords.SchemaSynchronizationAdditionalScriptsPage);

      RegisterPage(SummaryPageType, "PageDatabaseSynchronizationSummary", CompareSR.DatabaseSynchronizationSummaryPage_Caption,
        CompareSR.DatabaseSynchronizationSummaryPage_Description, DbHelpKeywords.SchemaSynchronizationSummaryPage);
    }

    /// <summary>
    /// Gets a value indicating if the specified page should be shown.
    /// </summary>
    /// <param name="forward">Indicates whether moving forward from one to another page or backward.</param>
    /// <param name="currentPageId">The identifier of the current page.</param>
    /// <param name="candidateId">The identifier of the candidate page.</param>
    /// <returns><b>true</b> if the specified page should be shown, otherwise <b>false</b>.</returns>
    protected override bool CanShowPage(bool forward, string currentPageId, string candidateId) {
      // && binds tighter than ||, so ImmediateExecution alone hides every page. Otherwise, for
      // example, forward=true, FDisablePages=true and currentPageId set to the output page hide
      // every candidate, while moving backward is unaffected.
      if (ImmediateExecution || forward && FDisablePages && currentPageId == "PageDatabaseSynchronizationOutput") {
        return false;
      }

      // The Dependencies and Issues pages bypass the base check and depend only on the flags set
      // in OnOptionsSet.
      if (candidateId == "PageSchemaSynchronizationDependencies") {
        return FIsAdditionalDependency;
      }

      if (candidateId == "PageSchemaSynchronizationIssues") {
        return FIsWarnings;
      }

      return base.CanShowPage(forward, currentPageId, candidateId);
    }

    protected override bool IsPageValid(string pageId) {
      if (pageId == "PageSchemaSynchronizationIssues") {
        // The Issues page is valid only when every resolvable warning's resolve configuration
        // passes CheckValid.
        return ValidateQuickFixState();
      }
      if (pageId == "PageDatabaseSynchronizationOutput") {
        // The output page is blocked while the DisableDependencyAnalysis option is true; the
        // option counts as false when it is not set.
        return base.IsPageValid(pageId) && !SytaTorUtils.GetOptionValue(Options, "DisableDependencyAnalysis", false);
      }

      return base.IsPageValid(pageId);
    }
    protected override bool ShowNavigationPanel() {
      // The same option that blocks the output page also hides the navigation panel.
      return base.ShowNavigationPanel() && !SytaTorUtils.GetOptionValue(Options, "DisableDependencyAnalysis", false);
    }
    protected override bool IsWizardValid() {
      // For a file target, Direct synchronization requires the AffectedFileReadOnly option.
      // Without it the user is warned and the wizard is not allowed to finish.
      if (TargetProvider.Type == StorageTypes.File) {
        if (Options.GetValue<SynchronizeType>("SynchronizeType") == SynchronizeType.Direct && !Options.GetValue<bool>("AffectedFileReadOnly")) {
          // The message is built from two resource lines: the option text, then the warning text
          // on a new line.
          StringBuilder sb = new StringBuilder(CompareSR.DataSynchronizationOptions_AffectedFileReadOnly);
          sb.AppendLine().Append(CompareSR.DataSynchronizationOptions_AffectedFileReadOnlyWarning);
          ServiceManager.Messages.ShowWarning(Window, sb.ToString());
          return false;
        }
      }
      return base.IsWizardValid();
    }

    private bool ValidateQuickFixState() {
      // Stops at the first warning whose configuration returns a non-empty message and shows only
      // that message; an empty warning list is valid.
      foreach (WarningInfo warn in ((SchemaSynchronization)databaseSynchronization).GetWarningList(true)) {
        string checkValidResult = warn.ResolveConfiguration.CheckValid();
        if (!string.IsNullOrEmpty(checkValidResult))
        {
          ServiceManager.Messages.ShowError(ServiceManager.MainWindow, checkValidResult);
          return false;
        }
      }

      return true;
    }
  }
}
