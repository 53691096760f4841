/*
 * Works out which comparison stages a schema comparison must rerun after the wizard changes its
 * settings, and opens a command-line settings editor built from that comparison. The constructor
 * resolves a settings storage from the container and gives it fresh options, and Initialize
 * supplies the wizard, window and message service afterwards. UpdateCompareChanges checks the
 * stored providers and options against those of the comparison and ORs any extra stages into
 * CompareOperations. SaveAsCommandLine gathers options, providers and the schema map into
 * parameters for a modal editor dialog.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.UI;
using Devart.Shell.UI.XtraEditors;

namespace Devart.SytaTor.Compare.Wizards 
{
	public class SchemaComparisonWizardController
	{
		#region Fields

		private IIocContainer _container;
		private IWizard _wizard;
		private IWin32Window _window;
		private IMessageService _messageService;
		private SchemaComparisonSettingsStorage _comparisonSettingsStorage;
		/// <summary>
		/// Starts with all three stages set. UpdateCompareChanges only adds flags with |=, so only
		/// the setter can remove one.
		/// </summary>
		private CompareOperationType _compareOperations = CompareOperationType.SchemaMapping | CompareOperationType.Comparer | CompareOperationType.CompareEditorDataItems;

		#endregion Fields

		#region Constructors

		public SchemaComparisonWizardController(IIocContainer container)
		{
			_container = container;
			_comparisonSettingsStorage = (container.Resolve<SchemaComparisonSettingsStorage>());
			// InitializeStorage is virtual and runs from this constructor, so an override runs
			// before the body of a derived constructor.
			InitializeStorage();
		}

		#endregion Constructors

		#region Methods

		public void Initialize(IWizard wizard, IWin32Window window, IMessageService messageService)
		{
			_wizard = wizard;
			_window = window;
			_messageService = messageService;
		}

		#endregion Methods

		#region Properties

		public CompareOperationType CompareOperations
		{
			get { return _compareOperations; }
			set { _compareOperations = value; }
		}

		protected SchemaComparisonSettingsStorage ComparisonSettingsStorage
		{
			get { return _comparisonSettingsStorage; }
		}

		#endregion Properties

		#region Methods

		protected virtual void InitializeStorage()
		{
			_comparisonSettingsStorage.Options = new SchemaComparisonOptions(_container);
		}

		public void StoreSettings(SchemaComparison schemaComparison)
		{
			_comparisonSettingsStorage.StoreSettings(schemaComparison);
		}

		/// <summary>
		/// Mapping is kept only when several things hold: each stored provider is null or equal to
		/// the comparison's, the mapper has a non-empty object list, MappingDone is set, and the
		/// describer is absent or not canceled. For example, with the same providers, 5 mapped
		/// objects, MappingDone true and a canceled describer, mappingNeeded becomes true and
		/// SchemaMapping is added.
		/// </summary>
		public virtual void UpdateCompareChanges(SchemaComparison schemaComparison)
		{
			IOptionGroup oldOptions = schemaComparison.Options;
			IOptionGroup newOptions = ComparisonSettingsStorage.Options;
			IMetadataProvider oldSourceProvider = ComparisonSettingsStorage.SourceProvider;
			IMetadataProvider oldTargetProvider = ComparisonSettingsStorage.TargetProvider;
			bool mappingNeeded = true;
			if (oldSourceProvider == null || schemaComparison.SourceProvider == oldSourceProvider)
			{
				if (oldTargetProvider == null || schemaComparison.TargetProvider == oldTargetProvider)
				{
					if (schemaComparison.Mapper.ComparisonObjects != null && schemaComparison.Mapper.ComparisonObjects.Count != 0 &&
						 schemaComparison.Mapper.MappingDone)
					{
						mappingNeeded = schemaComparison.Describer != null && schemaComparison.Describer.Canceled;
					}
				}
			}
			if (mappingNeeded)
			{
				CompareOperations |= CompareOperationType.SchemaMapping;
			}

			// The storage options go in as the etalon and the comparison's options as the wizard
			// options. The result already contains the current flags, so OR-ing it keeps every
			// flag set earlier.
			CompareOperations |= UpdateCompareOperations(schemaComparison, newOptions, oldOptions);
		}

		public virtual CompareOperationType UpdateCompareOperations(SchemaComparison schemaComparison, IOptionGroup etalonOptions, IOptionGroup wizardOptions)
		{
			CompareOperationType compareOperations = CompareOperations;
			// A change to either case option forces the comparer and the editor data items to
			// rerun. This method never adds mapping itself.
			if (OptionIsChanged<bool>("IgnoreCase", etalonOptions, wizardOptions) ||
				 OptionIsChanged<bool>("MappingIgnoreCase", etalonOptions, wizardOptions))
			{
				compareOperations |= CompareOperationType.Comparer | CompareOperationType.CompareEditorDataItems;
			}
			return compareOperations;
		}

		public void SaveAsCommandLine(ComparisonDocument<SchemaComparisonObject> document,
			SchemaComparison schemaComparison, SchemaSynchronization schemaSync,
			IDestination sourceDestination, IDestination targetDestination,
			IMetadataProvider sourceProvider, IMetadataProvider targetProvider)
		{
			string documentsFolder;
			if (document != null && !document.IsNew)
			{
				documentsFolder = System.IO.Path.GetDirectoryName(document.FileName);
			}
			else
			{
				documentsFolder = RegUtils.GetApplicationDocumentsDirectory(true);
			}

			// The default options and CompFile are taken only from a saved document that is not
			// new. Otherwise they stay null.
			var bDocumentNotNew = document != null && !document.IsNew;
			var schemaMapObj = schemaComparison as ISchemaMappingProvider;
			var schemasMap = schemaMapObj?.SchemaMapping?.MappingData?.SchemasMap;
			var reportHelper = _container.Resolve<ComparisonReportFormatHelper>();
			reportHelper.Initialize(ComparisonType.Schema);
			var syncType = schemaComparison.Options.GetValue<SynchronizeType>("SynchronizeType");
			var synFile = schemaComparison.Options.GetValue<string>("SynchronizationFileName");
			// Both casts assume the option groups are ComparisonOptionsContainer instances.
			CompareCommandLineParameters cmdArgBuilder = new CompareCommandLineParameters
			{
				ComparisonType = ComparisonType.Schema,
				DefaultComparisonOptions = bDocumentNotNew ? ((ComparisonOptionsContainer)document.Comparison.Options).ComparisonOptions : null,
				DefaultSynchronizationOptions = bDocumentNotNew ? ((ComparisonOptionsContainer)document.Comparison.Options).SynchronizationOptions : null,
				ComparisonOptions = ((ComparisonOptionsContainer)schemaComparison.Options).ComparisonOptions,
				SynchronizationOptions = ((ComparisonOptionsContainer)schemaComparison.Options).SynchronizationOptions,
				SyncFile = (syncType != SynchronizeType.Script) ? synFile : null,
				SynchronizeType = syncType,
				CompFile = bDocumentNotNew ? document.FileName : null,
				ReportOptionGroup = reportHelper.OptionGroup,
				TargetProvider = targetProvider,
				SourceProvider = sourceProvider,
				SchemasMap = schemasMap
			};
			
			CmdSettingsEditorForm cmdBuilder = new Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorForm(_container,
					1830, UISR.SchemaComparison);
			
			// The parameters object is handed to the resolved builder, which the dialog uses
			// through Initialize before it is shown.
			ComparisonCmdEditorBuilder builder = _container.Resolve<ComparisonCmdEditorBuilder>(_container, cmdArgBuilder);
			
			cmdBuilder.Initialize(builder);
			cmdBuilder.SetHelpKeyword(DbHelpKeywords.SchemaComparisonCommandLine);
			cmdBuilder.ShowDialog();
		}

		protected static bool OptionIsChanged<T>(string optionName, IOptionGroup options1, IOptionGroup options2)
		{
			// Support is checked only on options1, and an option it lacks counts as unchanged. For
			// example, IgnoreCase true in options1 and false in options2 returns true.
			if (!options1.IsOptionSupported(optionName))
				return false;

			var op1 = (T)options1.GetValue(optionName);
			var op2 = (T)options2.GetValue(optionName);

			return !op1.Equals(op2);
		}

		#endregion Methods
	}
}
