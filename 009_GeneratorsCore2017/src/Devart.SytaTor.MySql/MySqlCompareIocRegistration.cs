using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.MySql
{
  [IocRegistration]
  public class MySqlCompareIocRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder)
    {
      IIocContainerBuilder provider = builder.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId);
      provider.RegisterSingletone<MySqlCompareUIConsts, CompareUIConsts>();
      provider.Register<SchemaComparison, SchemaComparison>();
      provider.Register<DataComparison, DataComparison>();
      provider.Register<SchemaSynchronization, SchemaSynchronization>();
      provider.Register<SchemaSynchronization, ISchemaSynchronization>();
      provider.Register<SchemaSynchronizationWizard, SchemaSynchronizationWizard>();
      provider.Register<DataSynchronization, DataSynchronization>();
      provider.Register<SchemaComparisonObjectMapper, SchemaComparisonObjectMapper>();
      provider.Register<DataComparisonObjectMapper, DataComparisonObjectMapper>();
      provider.Register<SchemaCompareSerializer, SchemaCompareSerializer>();
      provider.Register<DataCompareSerializer, DataCompareSerializer>();
      provider.Register<SchemaComparisonSettingsStorage, SchemaComparisonSettingsStorage>();
      provider.Register<DataComparisonSettingsStorage, DataComparisonSettingsStorage>();
      provider.Register<DataSourceExport, DataSourceExport>();
      provider.Register<DataSourceExportViewModel, DataSourceExportViewModel>();
      provider.Register<DataSourceExportForm, IDataSourceExportForm>();
      provider.Register<SchemaComparison, ISchemaComparison>();
      provider.Register<DataComparison, IDataComparison>();
      provider.Register<CompareCommandLineGenerator, CompareCommandLineGenerator>();
      provider.Register<ScriptsFolderCommandLineGenerator, ScriptsFolderCommandLineGenerator>();
      provider.Register<ScriptsFolderCmdEditorModel, ScriptsFolderCmdEditorModel>();
      provider.Register<ScriptsFolderCmdEditorBuilder, ScriptsFolderCmdEditorBuilder>();
      provider.Register<ComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>();
      provider.Register<SnapshotCommandLineGenerator, SnapshotCommandLineGenerator>();
      provider.Register<SnapshotCmdEditorModel, SnapshotCmdEditorModel>();
      provider.Register<SnapshotCmdEditorBuilder, SnapshotCmdEditorBuilder>();
      provider.Register<ScriptsFolderStructureOptionsForm, ScriptsFolderStructureOptionsForm>();
      provider.Register<CompareProviderSpecifics, CompareProviderSpecifics>();
      provider.Register<SynchronizationFileOpenFactory, ISynchronizationFileOpenFactory>();
      provider.Register<MySqlDatabaseDestinationPresenter, IDatabaseDestinationPresenter>();
      provider.Register<ScriptFolderMetadataProvider, IScriptFolderMetadataProvider>();
      provider.Register<SnapshotMetadataProvider, SnapshotMetadataProvider>();
      provider.Register<ScriptsFolderDestinationControl, ScriptsFolderDestinationControl>();
      provider.Register<DatabaseComparisonDestinationForm, DatabaseComparisonDestinationForm>();
      provider.Register<Compare.UI.DataComparison.Controllers.CompareGridValueFormatter, Compare.UI.DataComparison.Controllers.CompareGridValueFormatter>();
      provider.Register<CompareController, CompareController>();
      provider.Register<ConflictCompareController, ConflictCompareController>();
      provider.Register<DataSynchronizationWizard, DatabaseSynchronizationWizard<DataComparisonObject>>();
      provider.Register<MySqlDataComparisonWizard, IDataComparisonWizard>();
      provider.Register<DataComparisonWizardController, DataComparisonWizardController>();
      provider.Register<DatabaseMetadataProvider, IDatabaseMetadataProvider>();
      provider.Register<SchemaComparisonWizard, ISchemaComparisonWizard>();
      provider.Register<SchemaComparisonWizardController, SchemaComparisonWizardController>();
      provider.Register<SchemaComparisonTableMappingPageController, SchemaComparisonTableMappingPageController>();
      provider.Register<DataComparisonMappingPageController, DataComparisonMappingPageController>();
      provider.Register<DataComparisonCustomColumnMappingForm, DataComparisonCustomColumnMappingForm>();
      provider.Register<FilterForm, FilterForm>();
      provider.Register<SchemaComparisonCustomColumnMappingForm, SchemaComparisonCustomColumnMappingForm>();
      provider.Register<SchemaComparisonObject, SchemaComparisonObject>();
      provider.Register<CustomQueriesMappingForm, CustomQueriesMappingForm>();
      provider.Register<DbCustomQueryDescriber, DbCustomQueryDescriber>();
      provider.Register<MySqlCodeFormatter, ICodeFormatter>();
      provider.Register<MySqlSchemaComparisonControl, ComparisonControl<SchemaComparisonObject>>();
      provider.Register<SchemaStreamSynchronizationStrategy, SchemaStreamSynchronizationStrategy>();
      provider.Register<SchemaDirectSynchronizationStrategy, SchemaDirectSynchronizationStrategy>();
      provider.Register<SchemaScriptFolderSynchronizationStrategy, SchemaScriptFolderSynchronizationStrategy>();
      provider.Register<SchemaProjectSynchronizationStrategy, SchemaProjectSynchronizationStrategy>();
      provider.Register<DataFileSynchronizationStrategy, DataFileSynchronizationStrategy>();
      provider.Register<DataScriptFolderSynchronizationStrategy, DataScriptFolderSynchronizationStrategy>();
      provider.Register<DataDirectSynchronizationStrategy, DataDirectSynchronizationStrategy>();
      provider.Register<TypesCompatibility, TypesCompatibility>();
      provider.Register<MySqlDataComparisonControl, ComparisonControl<DataComparisonObject>>();
    }
  }
}
