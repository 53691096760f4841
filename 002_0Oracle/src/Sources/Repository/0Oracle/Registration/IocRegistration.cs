/*
 * Registers the Oracle binder as the IDbObjectBinder implementation and the Oracle executor under
 * ServerExecutor in the container builder.
 */
using Devart.SytaTor.Repository.Describe;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  [IocRegistration]
  public class IocModuleRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder)
    {
      builder.Register<OracleDbObjectBinder, IDbObjectBinder>();
      builder.Register<OracleServerExecutor, ServerExecutor>();
    }
  }
}
