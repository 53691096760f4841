using Autofac.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell
{
  /// <summary>
  /// Raises RegistrationNotFound when the native container first looks a service up,
  /// so that the missed module declaring it is loaded before the lookup ends.
  /// </summary>
  internal class RegistrationNotFoundSource : IRegistrationSource
  {
    public event EventHandler<RegistrationNotFoundEventArgs> RegistrationNotFound;

    public bool IsAdapterForIndividualComponents
    {
      get { return false; }
    }

    public IEnumerable<IComponentRegistration> RegistrationsFor(Service service, Func<Service, IEnumerable<IComponentRegistration>> registrationAccessor)
    {
      Raise(service);
      return Enumerable.Empty<IComponentRegistration>();
    }

    public void Raise(Service service)
    {
      RegistrationNotFoundEventArgs e;
      if (service is KeyedService keyed)
        e = new RegistrationNotFoundEventArgs(keyed.ServiceKey, keyed.ServiceType);
      else if (service is TypedService typed)
        e = new RegistrationNotFoundEventArgs(null, typed.ServiceType);
      else
        return;
      RegistrationNotFound?.Invoke(this, e);
    }
  }
}
