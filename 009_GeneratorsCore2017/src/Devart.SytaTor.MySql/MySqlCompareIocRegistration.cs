using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;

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
      provider.Register<DataSynchronization, DataSynchronization>();
      provider.Register<SchemaComparisonObjectMapper, SchemaComparisonObjectMapper>();
      provider.Register<DataComparisonObjectMapper, DataComparisonObjectMapper>();
      provider.Register<SchemaCompareSerializer, SchemaCompareSerializer>();
      provider.Register<DataCompareSerializer, DataCompareSerializer>();
      provider.Register<SchemaComparisonSettingsStorage, SchemaComparisonSettingsStorage>();
      provider.Register<DataComparisonSettingsStorage, DataComparisonSettingsStorage>();
      provider.Register<DataSourceExport, DataSourceExport>();
    }
  }
}
