using System;

namespace Devart.Shell
{
  public interface IIocContainerBuilder
  {
    void Register(Type component, Type service);

    void Register(Type component, Type service, string serviceName);

    void RegisterSingletone(Type component, Type service);

    void RegisterSingletone(Type component, Type service, string serviceName);

    IIocContainerBuilder CreateContainer(Guid id);
  }
}
