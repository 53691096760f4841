/*
 * Drives a data-comparison wizard: it holds the DataComparison being configured, checks each page
 * as the user moves on, and at the end opens or reuses a comparison document and starts the run. A
 * settings storage keeps a baseline of options and providers. UpdateCompareChanges compares the
 * current comparison against that baseline and ORs describe, mapping or compare flags into
 * CompareOperations, and Execute reads those flags to decide how much work to rerun. Pages push
 * connections, schemas, the mapping page and the comparison itself through SetProperty. Initialize
 * must supply the wizard and message service before any page check or abort prompt, because those
 * paths show dialogs through them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Document;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.UI;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataComparisonWizardController
	{
		private DataComparison dataComparison;
		private DataSynchronization dataSynchronization;
		private ComparisonDocument<DataComparisonObject> document;
		private DataComparisonMappingPage pageMapping;

		/// <summary>
		/// Baseline that later option and provider checks are measured against; it is filled when a
		/// comparison is assigned through the DataComparison setter.
		/// </summary>
		private readonly DataComparisonSettingsStorage comparisonSettingsStorage;

		private bool isMappingChanged = false;

		private IWin32Window wizardWindow;
		/// <summary>
		/// Starts with all three steps set, so a first run describes, maps and compares unless
		/// something clears flags.
		/// </summary>
		private CompareOperationType compareOperations = CompareOperationType.Compare | CompareOperationType.Mapping | CompareOperationType.Describe;
		private bool allowEditConnections = true;
		/// <summary>
		/// Set once both providers have opened in IsPageValid; AbortIsRequired then asks for
		/// confirmation while no document exists yet.
		/// </summary>
		private bool sessionOpened;
		private IIocContainer container;
		private IWizard wizard;
		private IMessageService messageService;
		private List<string> mappingFilterList;

		/// <summary>
		/// Creates the settings storage and gives it baseline options through InitializeStorage.
		/// The wizard and message service are only supplied later by Initialize.
		/// </summary>
		public DataComparisonWizardController(IIocContainer container)
		{
			this.wizard = wizard;

			this.container = container;
			comparisonSettingsStorage = new DataComparisonSettingsStorage();

			// InitializeStorage is virtual, so a derived override runs here, before the derived
			// constructor body.
			InitializeStorage();
		}

		public void Initialize(IWizard wizard, IMessageService messageService)
		{
			this.wizard = wizard;
			this.messageService = messageService;
		}

		#region public bool IsMappingChanged ...
		public bool IsMappingChanged
		{
			get { return isMappingChanged; }
			set { isMappingChanged = value; }
		}
		#endregion

		#region public DataComparison DataComparison ...
		/// <summary>
		/// Assignable only while no comparison is held: a second non-null assignment throws
		/// InvalidOperationException. Each assignment also records the new comparison's settings as
		/// the baseline.
		/// </summary>
		public virtual DataComparison DataComparison
		{
			get { return dataComparison; }
			set
			{
				if (dataComparison != null)
					throw new InvalidOperationException();

				dataComparison = value;
				StoreSettings(dataComparison);
			}
		}
		#endregion

		#region public DataSynchronization DataSynchronization ...
		public DataSynchronization DataSynchronization
		{
			get { return dataSynchronization; }
			set { dataSynchronization = value; }
		}
		#endregion

		#region public ComparisonDocument Document ...
		public ComparisonDocument<DataComparisonObject> Document
		{
			get { return document; }
			set { document = value; }
		}
		#endregion

		#region public CompareOperationType CompareOperations ...
		public CompareOperationType CompareOperations
		{
			get { return compareOperations; }
			set { compareOperations = value; }
		}
		#endregion

		#region public bool AllowEditConnections ...
		public bool AllowEditConnections
		{
			get { return allowEditConnections; }
			set
			{
				if (allowEditConnections == value)
					return;

				allowEditConnections = value;
			}
		}
		#endregion

		#region  public List<string> MappingFilterList ...
		public List<string> MappingFilterList
		{
			get { return mappingFilterList; }
			set { mappingFilterList = value; }
		}
		#endregion

		#region public DataComparisonSettingsStorage ComparisonSettingsStorage ...

		public DataComparisonSettingsStorage ComparisonSettingsStorage
		{
			get { return comparisonSettingsStorage; }
		}
		#endregion

		/// <summary>
		/// Cached after first use; it requires the wizard to be the shell Wizard class, because the
		/// cast fails for any other IWizard.
		/// </summary>
		protected IWin32Window WizardWindow
		{
			get
			{
				if (wizardWindow == null)
					wizardWindow = ((Devart.Shell.Wizards.Wizard)Wizard).Window;

				return wizardWindow;
			}
		}

		protected IWizard Wizard
		{
			get { return wizard; }
		}

		protected IMessageService MessageService
		{
			get { return messageService; }
		}

		#region private bool IsComparing ---
		/// <summary>
		/// True only while a comparison exists and reports that it is running.
		/// </summary>
		private bool IsComparing
		{
			get { return (dataComparison != null && dataComparison.IsRunning); }
		}
		#endregion

		public void StoreSettings(DataComparison dataComparison)
		{
			comparisonSettingsStorage.StoreSettings(container, dataComparison);
		}

		#region public bool SetProperty ...
		/// <summary>
		/// Dispatches on the property name and returns true when the name was handled, false for
		/// any other name. The connection and schema branches write into DataComparison, so the
		/// comparison must already be set.
		/// </summary>
		public bool SetProperty(string propertyName, object value)
		{
			Tracer.WriteInfoLine("DataComparisonWizard: Set property '{0}' = {1}.", new object[] { propertyName, value });
			if (propertyName == "SourceDataConnectionSupport" || propertyName == "TargetDataConnectionSupport")
			{
				IDataConnectionSupport connectionSupport = (IDataConnectionSupport)value;
				// A provider is resolved from the container for each connection assignment and
				// receives the connection support before it is attached as source or target.
				IDatabaseMetadataProvider provider = container.Resolve<IDatabaseMetadataProvider>();
				provider.ConnectionSupport = connectionSupport;
				if (propertyName.Equals("SourceDataConnectionSupport"))
					DataComparison.SourceProvider = provider;
				else
					DataComparison.TargetProvider = provider;

				return true;
			}
			else if (propertyName == "SourceSchema" || propertyName == "TargetSchema")
			{
				string schemaName = (string)value;
				if (propertyName.Equals("SourceSchema"))
					DataComparison.SourceProvider.SchemaName = schemaName;
				else
					DataComparison.TargetProvider.SchemaName = schemaName;

				return true;
			}
			else if (propertyName == "PageComparisonMapping")
			{
				pageMapping = (DataComparisonMappingPage)value;
				return true;
			}
			else if (propertyName == "Comparison")
			{
				// Goes through the property setter, so the baseline is stored before the status
				// bar provider and the initial defaults are applied.
				DataComparison = (DataComparison)value;
				DataComparison.StatusBarProvider = new ComparisonStatusBarProvider();
				SetOptionsInitialDefaults();
				return true;
			}

			return false;
		}
		#endregion

		#region public virtual void UpdateCompareChanges(DataComparison dataComparison) ...
		/// <summary>
		/// Adds flags to CompareOperations and never clears any. Describe is added when the
		/// providers differ from the stored ones, when there are no comparison objects yet, when
		/// mapping is not done, or when an earlier describe was cancelled. Option differences then
		/// add their own flags.
		/// </summary>
		public virtual void UpdateCompareChanges(DataComparison dataComparison)
		{
			IOptionGroup dataComparisonOptions = dataComparison.Options;
			IOptionGroup lastStoredOptions = comparisonSettingsStorage.Options;

			IMetadataProvider storeSource = comparisonSettingsStorage.SourceProvider;
			IMetadataProvider storeTarget = comparisonSettingsStorage.TargetProvider;

			// Providers are compared by reference, so a newly resolved provider counts as a schema
			// change. A side whose stored provider is null never does.
			bool schemasChanged = (storeSource != null && dataComparison.SourceProvider != storeSource) ||
				(storeTarget != null && dataComparison.TargetProvider != storeTarget);

			// The middle test is true when the result's object list is null or empty, meaning
			// nothing has been described yet.
			bool needDecribe = schemasChanged ||
				!dataComparison.Result.ComparisonObjects.IsNullOrEmpty() == false ||
				!dataComparison.Mapper.MappingDone || (dataComparison.Describer != null && dataComparison.Describer.Canceled);

			if (needDecribe)
			{
				CompareOperations |= CompareOperationType.Describe;
			}

			CompareOperations |= UpdateCompareOperations(dataComparison, lastStoredOptions, dataComparisonOptions);
		}
		#endregion

		/// <summary>
		/// Starts from the current flags and ORs in one flag per option group whose values differ
		/// between the baseline (etalon) and the wizard options. For example, with flags None and
		/// only IgnoreCase differing, the result is Compare.
		/// </summary>
		public virtual CompareOperationType UpdateCompareOperations(DataComparison dataComparison, IOptionGroup etalonOptions, IOptionGroup wizardOptions)
		{
			CompareOperationType compareOperations = CompareOperations;

			bool describeChanged = HasDescribeOptionsChanges(etalonOptions, wizardOptions);
			bool mappingChanged = HasMappingOptionsChanges(dataComparison, etalonOptions, wizardOptions);
			bool compareChanged = HasCompareOptionsChanges(etalonOptions, wizardOptions);

			if (describeChanged)
			{
				compareOperations |= CompareOperationType.Describe;
			}

			if (mappingChanged)
			{
				compareOperations |= CompareOperationType.Mapping;
			}

			if (compareChanged)
			{
				compareOperations |= CompareOperationType.Compare;
			}

			return compareOperations;
		}

		#region public virtual void Execute() ...
		/// <summary>
		/// Gets a document, records which parts must rerun, marks the document modified when
		/// needed, and starts the comparison. It aborts the wizard instead when no describe,
		/// mapping or compare flag remains.
		/// </summary>
		public virtual void Execute()
		{
			var specifics = container.Resolve<CompareProviderSpecifics>();
			// The generated name is used both for a new document and for renaming an unsaved one.
			String defaultFileName = specifics.GenerateComparisonFileName(dataComparison);

			if (document == null)
			{
				// A new document has no results to reuse, so comparing is always forced.
				CompareOperations |= CompareOperationType.Compare;

				// create new documents. This document will be closed after close wizard.
				document = (ComparisonDocument<DataComparisonObject>)ServiceManager.Documents.CreateDocument(
							DocumentUtils.GetDefaultFileName(null, defaultFileName, ".dcomp", true),
							new DocumentData()
							{
								View = "Compare"
							});

				// If the shell could not create the document, the failure is logged and nothing is
				// started.
				if (document == null)
				{
					Tracer.WriteErrorLine("DataComparisonWizard: Cannot create document.");
					return;
				}
			}
			else
			{
				// An unsaved document whose name no longer matches the generated one, for example
				// after other databases were picked, is renamed to a fresh default name.
				if (document.IsNew && String.CompareOrdinal(Path.GetFileNameWithoutExtension(document.FileName), defaultFileName) != 0)
				{
					string docFileName = DocumentUtils.GetDefaultFileName(null, defaultFileName, ".dcomp", true);
					document.FileName = docFileName;
					document.Name = docFileName;
				}
			}

			UpdateCompareChanges(DataComparison);

			// Each document (and its DatabaseTask) has it's own ErrorProvider.
			DataComparison.ErrorProvider = document;

			// The mapping page stops listening before the comparison runs against the document.
			if (pageMapping != null)
				pageMapping.Unsubscribe();

			// With no pending operation, the document keeps the comparison it already had.
			if (CompareOperations != CompareOperationType.None)
			{
				document.Comparison = DataComparison;
			}

			bool hasOptionsChanges = !OptionsUtils.OptionsEqual(comparisonSettingsStorage.Options, DataComparison.Options);
			// When nothing reruns but options differ, only ExcludeNewAddedObjects is carried into
			// the document's existing comparison.
			if (hasOptionsChanges && CompareOperations == CompareOperationType.None)
			{
				document.Comparison.Options.SetValue("ExcludeNewAddedObjects", DataComparison.Options.GetValue("ExcludeNewAddedObjects"));
			}

			bool schemasChanged = (comparisonSettingsStorage.SourceProvider != null && DataComparison.SourceProvider != comparisonSettingsStorage.SourceProvider)
								 || (comparisonSettingsStorage.TargetProvider != null && DataComparison.TargetProvider != comparisonSettingsStorage.TargetProvider);


			// Modified is set before the no-work check below, so even an aborted wizard leaves the
			// document marked.
			if (document.IsNew || schemasChanged || hasOptionsChanges || this.IsMappingChanged)
				document.SetModified(true);

			// Abort closes the wizard without starting a comparison.
			if ((CompareOperations & (CompareOperationType.Compare | CompareOperationType.Describe | CompareOperationType.Mapping)) == CompareOperationType.None)
			{
				((Devart.Shell.Wizards.Wizard)wizard).Abort();
				return;
			}

			bool describeIsRequired = (CompareOperations & CompareOperationType.Describe) == CompareOperationType.Describe;
			// True when Mapping is requested without Describe.
			bool onlyMappingIsRequired = !describeIsRequired && (CompareOperations & CompareOperationType.Mapping) == CompareOperationType.Mapping;

			// Set when any existing result object has custom object or column mapping, which keeps
			// the map from being cleared below.
			bool createSchemaMap = false;
			if (DataComparison.Result != null && DataComparison.Result.ComparisonObjects != null)
			{
				foreach (var obj in dataComparison.Result.ComparisonObjects)
				{
					var dcObj = obj as DataComparisonObject;
					if (dcObj != null && dcObj.CustomMapped || dcObj.CustomColumnMapped)
					{
						createSchemaMap = true;
						break;
					}
				}
			}

			// The map is cleared only when schemas changed, no mapping page is registered, and no
			// object carries custom mapping.
			if (schemasChanged && pageMapping == null && (!createSchemaMap && DataComparison.Result.ComparisonObjects != null))
				DataComparison.ClearMap();

			// A mapping-only rerun resets the map the way the DBMS matches names; any run that
			// includes describe uses no reset.
			if (onlyMappingIsRequired)
				DataComparison.Mapper.ResetMapType = ResetMapType.LikeDBMS;
			else
				DataComparison.Mapper.ResetMapType = ResetMapType.None;

			document.StartComparison(describeIsRequired);
		}

		#endregion ---

		#region public bool AbortIsRequired() ----
		/// <summary>
		/// Returns true when the wizard may close. While comparing, with a session open and no
		/// document, or with results but no document, the user is asked; a yes unsubscribes the
		/// mapping page and cancels the comparison. Otherwise a confirmation is asked only if the
		/// wizard reports Modified, and an unmodified wizard closes without asking.
		/// </summary>
		public bool AbortIsRequired()
		{
			bool isFinishedWithoutDocument = dataComparison != null && dataComparison.Result.ComparisonObjects != null && dataComparison.Result.ComparisonObjects.Count > 0 && document == null;

			if (IsComparing || (sessionOpened && document == null) || isFinishedWithoutDocument)
			{
				if (messageService.AskQuestion(WizardWindow, DbStringsRes.AbortWizard))
				{
					if (pageMapping != null)
						pageMapping.Unsubscribe();
					dataComparison.Cancel();

					return true;
				}
			}
			else
			{
				if ((bool)(wizard as IPropertyProvider).GetProperty("Modified"))
				{
					if (messageService.AskQuestion(WizardWindow, DbStringsRes.AbortWizard))
						return true;
				}
				else
					return true;
			}
			return false;
		}
		#endregion ---

		#region IsWizardValid ...
		/// <summary>
		/// Short-circuits, so the mapping check and its prompts run only when the options page
		/// passes.
		/// </summary>
		public virtual bool IsWizardValid()
		{
			return CheckOptionsPageValid() && CheckMappingPageValid();
		}

		/// <summary>
		/// Checks the named page. Page ids not listed here pass straight through. After every
		/// successful check the operation flags are recomputed from the current state.
		/// </summary>
		public virtual bool IsPageValid(string pageId)
		{
			if (pageId == "PageDataComparisonOptions")
			{
				if (!CheckComparisonOptionsValid())
					return false;
			}
			else if (pageId == "PageDataComparisonConnections")
			{
				if (!CheckConnectionsValid())
					return false;

				// Backup-storage providers get an extra validity check beyond
				// CheckConnectionsValid.
				if (dataComparison.SourceProvider.Type == StorageTypes.BackupStorage)
					if (!dataComparison.SourceProvider.IsValid)
						return false;

				if (dataComparison.TargetProvider.Type == StorageTypes.BackupStorage)
					if (!dataComparison.TargetProvider.IsValid)
						return false;

				// Opening both providers proves the connections work; any exception is passed to
				// the shell handler and the page stays invalid.
				try
				{
					dataComparison.SourceProvider.Open();
					dataComparison.TargetProvider.Open();
				}
				catch (Exception e)
				{
					ServiceManager.HandleException(this, e);

					return false;
				}

				sessionOpened = true;
			}

			UpdateCompareChanges(dataComparison);
			return true;
		}
		#endregion

		#region public virtual void Save() ...
		/// <summary>
		/// Builds command-line parameters from the current comparison and shows the command-line
		/// editor as a modal dialog.
		/// </summary>
		public void SaveAsCommandLine(IMetadataProvider sourceProvider, IMetadataProvider targetProvider)
		{
			if (document != null && !document.IsNew)
			{
				String documentDir = Path.GetDirectoryName(document.FileName);
			}
			else
			{
				String applicationFileDir = RegUtils.GetApplicationDocumentsDirectory(true);
			}
			// Only a saved document supplies default options and the comparison file; for a new or
			// absent document these stay null.
			bool setDefaultOptions = document != null && !document.IsNew;
			// Null when the comparison does not provide schema mapping or any link in the chain is
			// null.
			IDictionary<string, IList<SchemaMappingObject>> schemasMap = (this.DataComparison as ISchemaMappingProvider)?.SchemaMapping?.MappingData?.SchemasMap;
			var reportFormatHelper = container.Resolve<ComparisonReportFormatHelper>();
			reportFormatHelper.Initialize(ComparisonType.Data);

			SynchronizeType synchronizeType = DataComparison.Options.GetValue<SynchronizeType>("SynchronizeType");
			string synchronizationFileName = DataComparison.Options.GetValue<string>("SynchronizationFileName");

			ConsoleMode.CompareCommandLineParameters parameters = new ConsoleMode.CompareCommandLineParameters()
			{
				ComparisonType = ComparisonType.Data,
				DefaultComparisonOptions = setDefaultOptions ? ((ComparisonOptionsContainer)document.Comparison.Options).ComparisonOptions : null,
				DefaultSynchronizationOptions = setDefaultOptions ? ((ComparisonOptionsContainer)document.Comparison.Options).SynchronizationOptions : null,
				ComparisonOptions = ((ComparisonOptionsContainer)DataComparison.Options).ComparisonOptions,
				SynchronizationOptions = ((ComparisonOptionsContainer)DataComparison.Options).SynchronizationOptions,
				SyncFile = synchronizeType != SynchronizeType.None ? synchronizationFileName : null,
				SynchronizeType = synchronizeType,
				CompFile = setDefaultOptions ? document.FileName : null,
				ReportOptionGroup = reportFormatHelper.OptionGroup,
				SourceProvider = sourceProvider,
				TargetProvider = targetProvider,
				SchemasMap = schemasMap
			};

			var dataComparisonCmdEditor = new Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorForm(this.container, 1831, UISR.DataComparison);

			var builder = CreateCmdEditorBuilder(container, parameters);
			dataComparisonCmdEditor.Initialize(builder);
			dataComparisonCmdEditor.SetHelpKeyword(DbHelpKeywords.DataComparisonCommandLine);
			dataComparisonCmdEditor.ShowDialog();
		}

		/// <summary>
		/// Overridable factory that resolves the editor builder with the container and the prepared
		/// parameters.
		/// </summary>
		protected virtual ComparisonCmdEditorBuilder CreateCmdEditorBuilder(IIocContainer container, ConsoleMode.CompareCommandLineParameters parameters)
		{
			return container.Resolve<Devart.SytaTor.Compare.CommandLineSettingsEditor.ComparisonCmdEditorBuilder>(container, parameters);
		}

		#endregion

		#region Check valid

		/// <summary>
		/// Hook run after a comparison is assigned through SetProperty; the base version does
		/// nothing.
		/// </summary>
		protected virtual void SetOptionsInitialDefaults()
		{
			// nothing to do.
		}

		/// <summary>
		/// Both providers must exist and report valid. Otherwise an error is shown over the current
		/// page and the invalid side is traced.
		/// </summary>
		protected virtual bool CheckConnectionsValid()
		{
			bool sourceDatabaseValid = dataComparison?.SourceProvider != null && dataComparison.SourceProvider.IsValid;
			bool targetDatabaseValid = dataComparison?.TargetProvider != null && dataComparison.TargetProvider.IsValid;

			bool valid = sourceDatabaseValid && targetDatabaseValid;
			if (!valid)
			{
				ServiceManager.Messages.ShowError(Wizard.CurrentPage as IWin32Window, DbErrorsRes.Comparison_SelectDatabases);

				try
				{
					if (!sourceDatabaseValid)
						Tracer.WriteErrorLine("DataComparisonWizard: Source connection is invalid.");

					if (!targetDatabaseValid)
						Tracer.WriteErrorLine("DataComparisonWizard: Target connection is invalid.");
				}
				catch
				{
					// skip exception when compare is running after wizard was closed.
				}
			}

			return valid;
		}

		/// <summary>
		/// At least one of views or tables must be selected. When either side is a backup or
		/// backup-views storage, tables must be among them; for example, views only with a backup
		/// source is rejected.
		/// </summary>
		protected virtual bool CheckComparisonOptionsValid()
		{
			IOptionGroup options = dataComparison.Options;

			bool compareViews = (bool)options.GetValue("CompareViews");
			bool compareTables = (bool)options.GetValue("CompareTables");

			if (!compareViews && !compareTables)
			{
				messageService.ShowError(WizardWindow, DbErrorsRes.Comparison_SelectObjectTypes);
				return false;
			}

			if (dataComparison.SourceProvider.Type == StorageTypes.BackupViewsStorage ||
				dataComparison.TargetProvider.Type == StorageTypes.BackupViewsStorage ||
				dataComparison.SourceProvider.Type == StorageTypes.BackupStorage ||
				dataComparison.TargetProvider.Type == StorageTypes.BackupStorage)
			{
				if (!compareTables)
				{
					messageService.ShowError(WizardWindow, DbErrorsRes.Comparison_BackupViewsComparisonNotSupported);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Fails while a comparison is running. It passes without checks when there is no
		/// comparison, no object, no mapping page, or unfinished mapping, because those cases are
		/// left to a later describe or mapping.
		/// </summary>
		protected bool CheckMappingPageValid()
		{
			if (IsComparing)
			{
				messageService.ShowError(WizardWindow, CompareSR.WaitWhileCancellingMapping);
				Tracer.WriteInfoLine("DataComparisonWizard: MappingPage is invalid - mapping is not done.");
				return false;
			}
			if (DataComparison == null || DataComparison.Result.ComparisonObjects == null ||
				DataComparison.Result.ComparisonObjects.Count == 0 || pageMapping == null)                //invalind mapping
			{
				return true; // need describe
			}
			if (!DataComparison.Mapper.MappingDone)
			{
				return true; // need mapping
			}
			bool askedAboutErrors = false;
			bool hasComparedObjects = false;
			// Unmapped and excluded objects are skipped. The first object with missing or mapping
			// errors triggers one confirmation, and declining fails the check. For example, with
			// [ok, error] the ok object is counted, the error prompts, and a yes returns true.
			// With [error, ok] the prompt comes first and the loop ends with true. With only
			// errors, the prompt is followed by the no-objects error.
			foreach (DataComparisonObject engineItem in DataComparison.Result.ComparisonObjects)
			{
				if (engineItem.Unmapped) continue;
				if (!engineItem.IncludeInComparison) continue;
				if ((engineItem.Validity & (ValidityType.MissingInTarget |
					ValidityType.MissingInSource |
					ValidityType.MappingErrors)) != ValidityType.None)
				{
					if (!askedAboutErrors)
					{
						if (!messageService.AskQuestion(WizardWindow, CompareSR.DataComparisonWizard_Proceed))
							return false; // undo check
						askedAboutErrors = true;
					}
					if (hasComparedObjects)
						return true; // has mapped objects and conflicts - all ok
				}
				else
					hasComparedObjects |= engineItem.IncludeInComparison;
			}
			if (!hasComparedObjects)
			{
				messageService.ShowError(WizardWindow, CompareSR.DataComparisonNoObjects);
				return false; // all is unmapped
			}

			return true;
		}

		/// <summary>
		/// At least one kind of record (identical, different, only in source, only in target) must
		/// be selected.
		/// </summary>
		private bool CheckOptionsPageValid()
		{
			IOptionGroup options = dataComparison.Options;
			bool bCheckIdentical = (bool)options.GetValue("CheckIdentical");
			bool bCheckDifferent = (bool)options.GetValue("CheckDifferent");
			bool bCheckOnlyInSource = (bool)options.GetValue("CheckOnlyInSource");
			bool bCheckOnlyInTarget = (bool)options.GetValue("CheckOnlyInTarget");

			if (!(bCheckIdentical || bCheckDifferent || bCheckOnlyInSource || bCheckOnlyInTarget))
			{
				messageService.ShowError(WizardWindow, DbErrorsRes.Comparison_SelectKindsOfRecords);

				Tracer.WriteInfoLine("DataComparisonWizard: OptionsPage is invalid.");

				return false;
			}

			return true;
		}

		/// <summary>
		/// Gives the storage a fresh options set to serve as its baseline options.
		/// </summary>
		protected virtual void InitializeStorage()
		{
			comparisonSettingsStorage.Options = new DataComparisonOptions(container);
		}


		/// <summary>
		/// Object types decide what is described, so their changes force Describe.
		/// </summary>
		protected virtual bool HasDescribeOptionsChanges(IOptionGroup options1, IOptionGroup options2)
		{
			return OptionIsChanged<bool>("CompareViews", options1, options2) ||
					  OptionIsChanged<bool>("CompareTables", options1, options2);
		}

		/// <summary>
		/// Name-matching, column-filter and object-mask options decide the mapping, so their
		/// changes force Mapping.
		/// </summary>
		protected virtual bool HasMappingOptionsChanges(DataComparison dataComparison, IOptionGroup options1, IOptionGroup options2)
		{
			return OptionIsChanged<bool>("MappingIgnoreCase", options1, options2) ||
					  OptionIsChanged<bool>("MappingIgnoreSpaces", options1, options2) ||
					  OptionIsChanged<bool>("MappingIgnoreUnderscores", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreBlobColumns", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreComputedColumns", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreColumnsByMask", options1, options2) ||
					  OptionIsChanged<string>("MappingColumnsMask", options1, options2) ||
					  OptionIsChanged<bool>("ExcludeObjectsByMask", options1, options2) ||
					  OptionIsChanged<string>("ExcludeObjectsMask", options1, options2) ||
					  OptionIsChanged<bool>("IncludeObjectsByMask", options1, options2) ||
					  OptionIsChanged<string>("IncludeObjectsMask", options1, options2);
		}

		/// <summary>
		/// Value-comparison rules decide row results, so their changes force Compare.
		/// </summary>
		protected virtual bool HasCompareOptionsChanges(IOptionGroup options1, IOptionGroup options2)
		{
			return OptionIsChanged<bool>("CheckIdentical", options1, options2) ||
					  OptionIsChanged<bool>("CheckDifferent", options1, options2) ||
					  OptionIsChanged<bool>("CheckOnlyInSource", options1, options2) ||
					  OptionIsChanged<bool>("CheckOnlyInTarget", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreLeadingSpaces", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreTrailingSpaces", options1, options2) ||
					  OptionIsChanged<bool>("RoundFloatTypes", options1, options2) ||
					  OptionIsChanged<bool>("IsEmptyStringEqualsNull", options1, options2) ||
					  OptionIsChanged<int>("RoundFloatTypesUpTo", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreCase", options1, options2) ||
					  OptionIsChanged<bool>("IsIgnoreTime", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreEndOfLine", options1, options2) ||
					  OptionIsChanged<bool>("IgnoreWhiteSpace", options1, options2) ||
					  OptionIsChanged<bool>("ToleranceInterval", options1, options2) ||
					  OptionIsChanged<Decimal>("ToleranceIntervalValue", options1, options2);
		}

		/// <summary>
		/// Compare option values and return their equality status.
		/// </summary>
		/// <param name="optionName">Option name.</param>
		/// <param name="options1">First comparison option group.</param>
		/// <param name="options2">Second comparison option group.</param>
		/// <returns> 
		/// <param>True if option supported in first options group and values are not equal. </param>
		/// <param>Otherwise returns false.</param>
		/// </returns>
		protected static bool OptionIsChanged<T>(string optionName, IOptionGroup options1, IOptionGroup options2)
		{
			// An option the first group does not support never counts as changed.
			if (!options1.IsOptionSupported(optionName))
				return false;

			// Values are unboxed to T, so the stored type must match T exactly. For example,
			// RoundFloatTypesUpTo 2 against 3 is reported as changed.
			T value1 = (T)options1.GetValue(optionName);
			T value2 = (T)options2.GetValue(optionName);
			return !value1.Equals(value2);
		}
		#endregion Check valid
	}
}
