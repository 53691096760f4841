using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
  [Guid("5B0E3C8A-2F41-4D6B-9E07-8C1A4F2D6B93")]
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
