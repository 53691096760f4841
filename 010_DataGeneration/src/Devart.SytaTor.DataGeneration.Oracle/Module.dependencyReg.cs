/*
 * Maps the Oracle data generation implementations onto the shared interfaces and base classes, so
 * that resolving a general service such as IDgHelper or PropertiesWizard returns the Oracle
 * variant. The first block of Register uses RegisterSingletone and the rest use Register.
 * OracleDgHelper depends on these entries: its constructor resolves IDgColumnTypeHelper, and
 * CanGenerateData resolves IDgRegistrator.
 */
namespace Devart.SytaTor.DataGeneration.Oracle
{
	using Devart.SytaTor.Compare;
	using Devart.SytaTor.DataGeneration.GeneralGenerator;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.Options;
	using Devart.SytaTor.DataGeneration.Oracle.Options;
	using Devart.SytaTor.DataGeneration.Views;
	using Devart.SytaTor.Repository;
	using Devart.Shell;
	/// <summary>
	/// Module's IoC container registrations.
	/// </summary>
	[IocRegistration]
	public class IocModuleRegistration : IIocModuleRegistration
	{
		public object OracleDataSynchronizationOptions { get; set; }

		/// <summary>
		/// Registers module services.
		/// </summary>
		/// <param name="builder"><see cref="IIocContainerBuilder" />.</param>
		public void Register(IIocContainerBuilder builder)
		{
			// OracleDgHelper casts the resolved IDgRegistrator to yrJN.DgOracleRegistrator, so
			// mapping another implementation here would make that cast throw.
			builder.RegisterSingletone<yrJN.DgOracleRegistrator, IDgRegistrator>();
			builder.RegisterSingletone<Helpers.OracleDgDocumentConverter, IDgDocumentConverter>();
			builder.RegisterSingletone<OracleDgColumnTypeHelper, IDgColumnTypeHelper>();
			builder.RegisterSingletone<DgFactory, IDgFactory>();
			builder.RegisterSingletone<OracleDatabaseValueConverter, IDgDatabaseValueConverter>();
			builder.RegisterSingletone<yrJN.OraclePreviewValueConverter, IDgPreviewValueConverter>();
			builder.RegisterSingletone<yrJN.OracleDgUiHelper, IDgUiHelper>();
			builder.Register<OracleDgHelper, IDgHelper>();
			// Registered under the name DataGenerationReaderProvider, so code that resolves
			// IServerReaderProvider by that key gets this Oracle reader provider.
			builder.Register<OracleServerReaderProvider, IServerReaderProvider>("DataGenerationReaderProvider");
			builder.Register<OracleDgObjectRepositoryWrapper, IDgObjectRepositoryWrapper>();
			// OracleDgHelper.InitializeSynchronizationOptions casts these options to OptionGroup
			// and copies BackupPathName from the provider options when the value is empty.
			builder.Register<Options.OracleDataSynchronizationOptions, DgDataSynchronizationOptions>();
			builder.Register<global::DataGeneration.Support.DataDirectSynchronizationStrategyWrapper, IDataDirectSynchronizationStrategy>();
			builder.Register<yrJN.OracleDataSynchronizationStrategyDecorator, DataSynchronizationStrategyDecorator>();
			builder.Register<OracleCacheDataSource, CacheDataSource>();
			builder.Register<Oracle.Views.OraclePropertiesWizard, PropertiesWizard>();
			builder.Register<Oracle.Views.OracleDataPopulationWizard, DataPopulationWizard>();
			builder.Register<DgControlProvider, IDgControlProvider>();
			builder.Register<ViewModels.OracleWeightedListOptionsViewModel, WeightedListOptionsViewModel>();
			builder.Register<OracleWeightedListGeneratorSingleValuesOptions, WeightedListGeneratorSingleValuesOptions>();
			builder.Register<OracleDatabaseTableValuesGeneratorOptions, DatabaseTableValuesGeneratorOptions>();
		}
	}
}
