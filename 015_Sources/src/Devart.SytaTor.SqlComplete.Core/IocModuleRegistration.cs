namespace Devart.SytaTor.SqlComplete.Core
{
  using Devart.Shell;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.DeclarationRepository.SqlServer;
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
  using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;

  [IocRegistration]
  internal class IocModuleRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder)
    {
      builder.RegisterSingletone<SqlServerTypesTree, IServerTypesTree>();
      builder.RegisterSingletone<SqlServerCompleteOptionGroup, SqlCompleteOptionGroup>();
      builder.Register<SqlCompleteWindowHostHelper, ISqlCompleteWindowHostHelper>();
    }
  }
}
