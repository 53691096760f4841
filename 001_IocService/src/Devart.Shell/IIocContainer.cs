using System;

namespace Devart.Shell
{
  public interface IIocContainer : IIocContainerHierarchyItem
  {
    object Resolve(Type serviceType, params object[] args);

    object Resolve(Type serviceType, string serviceName, params object[] args);

    T Resolve<T>(string serviceName, params object[] args) where T : class;

    bool IsRegistered<T>();

    bool IsRegistered<T>(string serviceName);

    IIocDependency<T> CreateDependency<T>() where T : class;
  }
}
