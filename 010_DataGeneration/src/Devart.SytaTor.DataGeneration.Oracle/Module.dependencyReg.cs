namespace Devart.SytaTor.DataGeneration.Oracle
{
	using Devart.SytaTor.Compare;
	using Devart.SytaTor.DataGeneration.GeneralGenerator;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.Options;
	using Devart.SytaTor.DataGeneration.Oracle.Generators.Common;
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
			builder.RegisterSingletone<OracleDgRegistrator, IDgRegistrator>();
			builder.RegisterSingletone<OracleDocumentConverter, IDgDocumentConverter>();
			builder.RegisterSingletone<OracleColumnTypeHelper, IDgColumnTypeHelper>();
			builder.RegisterSingletone<DgFactory, IDgFactory>();
			builder.RegisterSingletone<OracleDatabaseValueConverter, IDgDatabaseValueConverter>();
			builder.RegisterSingletone<OraclePreviewValueConverter, IDgPreviewValueConverter>();
			builder.RegisterSingletone<OracleDgUIHelper, IDgUiHelper>();
			builder.Register<OracleDgHelper, IDgHelper>();
			builder.Register<OracleServerReaderProvider, IServerReaderProvider>("DataGenerationReaderProvider");
			builder.Register<OracleDgObjectRepositoryWrapper, IDgObjectRepositoryWrapper>();
			builder.Register<Options.OracleDataSynchronizationOptions, DgDataSynchronizationOptions>();
			builder.Register<OracleRowsLocker, IDataDirectSynchronizationStrategy>();
			builder.Register<OracleRowsLockerDecorator, DataSynchronizationStrategyDecorator>();
			builder.Register<OracleCacheDataSource, CacheDataSource>();
			builder.Register<OracleDataPopulationPropertiesWizard, PropertiesWizard>();
			builder.Register<OracleDataPopulationWizard, DataPopulationWizard>();
			builder.Register<DgControlProvider, IDgControlProvider>();
			builder.Register<OracleWeightedListOptionsViewModel, WeightedListOptionsViewModel>();
			builder.Register<OracleWeightedListGeneratorSingleValuesOptions, WeightedListGeneratorSingleValuesOptions>();
			builder.Register<OracleDatabaseTableValuesGeneratorOptions, DatabaseTableValuesGeneratorOptions>();
			builder.Register<OracleDatabaseCacheRepository, IDatabaseCacheRepository>();
			builder.Register<OracleRowIndicesCache, IRowIndicesCache>();
		}
	}
}
