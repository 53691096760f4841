using System.Data.Common;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.Shell.LanguageService;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;

namespace Devart.SytaTor.MySql
{
  [IocRegistration]
  public class MySqlProviderIocRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder)
    {
      IIocContainerBuilder provider = builder.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId);
      provider.RegisterSingletone<MySqlTokenSourceProvider, ITokenSourceProvider>();
      provider.RegisterSingletone<MySqlSchemaObjectNameConverter, ISchemaObjectNameConverter>();
      provider.RegisterSingletone<MySqlDbObjectCache, IDbObjectCache>();
      provider.RegisterSingletone<MySqlProviderFactory, DbProviderFactory>();
      provider.RegisterSingletone<MySqlComparisonService, IComparisonService>();
      provider.RegisterSingletone<CompareHelper, CompareHelper>();
      provider.RegisterSingletone<MySqlDmlGenerator, IDmlGenerator>();
      provider.Register<DataDirectSynchronizationStrategy, DataDirectSynchronizationStrategy>();
    }
  }
}
