using System.Data.Common;
using Devart.Data.Oracle;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.Oracle;

namespace Devart.SytaTor.Oracle
{
  [IocRegistration]
  public class OracleProviderIocRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder)
    {
      IIocContainerBuilder provider = builder.CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
      provider.RegisterSingletone<OracleSchemaObjectNameConverter, ISchemaObjectNameConverter>();
      provider.RegisterSingletone<OracleDbObjectCache, IDbObjectCache>();
      provider.RegisterSingletone<OracleProviderFactory, DbProviderFactory>();
      provider.RegisterSingletone<OracleComparisonService, IComparisonService>();
      provider.RegisterSingletone<CompareHelper, CompareHelper>();
      provider.RegisterSingletone<OracleDmlGenerator, IDmlGenerator>();
      provider.Register<DataDirectSynchronizationStrategy, DataDirectSynchronizationStrategy>();
      provider.Register<OracleServerInformation, IServerInformation>();
    }
  }
}
