using Autofac;
using Autofac.Core;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Devart.Shell
{
  internal static class NativeContainerExtensions
  {
    private static readonly ConditionalWeakTable<IComponentRegistry, RegistrationNotFoundSource> sources = new ConditionalWeakTable<IComponentRegistry, RegistrationNotFoundSource>();

    public static RegistrationNotFoundSource GetRegistrationNotFoundSource(this IContainer container)
    {
      return sources.GetValue(container.ComponentRegistry, registry =>
      {
        RegistrationNotFoundSource source = new RegistrationNotFoundSource();
        registry.AddRegistrationSource(source);
        return source;
      });
    }

    public static void OnRegistrationNotFound(this IContainer container, Service service)
    {
      container.GetRegistrationNotFoundSource().Raise(service);
    }

    public static object ResolveOptionalKeyed(this IComponentContext context, Type serviceType, object serviceKey, IEnumerable<Parameter> parameters)
    {
      return context.ResolveOptionalService(new KeyedService(serviceKey, serviceType), parameters);
    }
  }
}
