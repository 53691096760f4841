using Autofac;
using Autofac.Builder;
using System;

namespace Devart.Shell
{
  internal static class RegistrationExtensions
  {
    /// <summary>
    /// Registers a component whose constructor gets the owning container.
    /// </summary>
    public static IRegistrationBuilder<object, ConcreteReflectionActivatorData, SingleRegistrationStyle> RegisterType(ContainerBuilder builder, Type implementationType, IocContainer container)
    {
      return Autofac.RegistrationExtensions.RegisterType(builder, implementationType).WithParameter(new SimpleParameter(container));
    }
  }
}
