using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell
{
	public class IocServices : IServiceContainer, IEnumerable<ServicePair>
	{
		private readonly Dictionary<Guid, ServicePair> services = new Dictionary<Guid, ServicePair>();
		private readonly HashSet<Guid> creating = new HashSet<Guid>();

		public ServicePair this[Guid serviceId] {
			set { this.services[serviceId] = value; }
		}

		public void Add(ServicePair service)
		{
			this.services.Add(service.Identifier, service);
		}

		public bool Remove(Guid serviceId)
		{
			return this.services.Remove(serviceId);
		}

		public void Clear()
		{
			this.services.Clear();
		}

		public bool ContainsKey(Guid serviceId)
		{
			return this.services.ContainsKey(serviceId);
		}

		public bool TryGetValue(Guid serviceId, out ServicePair service)
		{
			return this.services.TryGetValue(serviceId, out service);
		}

		public object CreateInstance(ServicePair service)
		{
			if (!this.creating.Add(service.Identifier))
				throw new InvalidOperationException(string.Format("The service {0} is already being created (cyclic dependency of services).", service.Identifier.ToString("B")));
			try {
				if (service.Instance == null)
					service.Instance = Activator.CreateInstance(service.ServiceType, true);
				service.Load(true);
				return service.Instance;
			}
			finally {
				this.creating.Remove(service.Identifier);
			}
		}

		public IList<ServicePair> GetBootSequenceOfServices()
		{
			return this.services.Values.Where(s => s.Loaded).OrderBy(s => s.CreationOrder).ToList();
		}

		public IEnumerator<ServicePair> GetEnumerator()
		{
			return this.services.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
