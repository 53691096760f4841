using System;

namespace Devart.Shell
{
	public class ServicePair
	{
		private object instance;
		private bool loaded;

		public ServicePair(Type interfaceType, Type serviceType, Guid moduleId)
		{
			this.Identifier = interfaceType.GUID;
			this.ServiceType = serviceType;
			this.ModuleId = moduleId;
		}

		public ServicePair(Type interfaceType, object instance)
		{
			this.Identifier = interfaceType.GUID;
			this.ServiceType = instance.GetType();
			this.instance = instance;
		}

		public Guid Identifier { get; private set; }

		public Type ServiceType { get; private set; }

		public Guid ModuleId { get; private set; }

		public int CreationOrder { get; set; }

		public object Instance {
			get { return this.instance; }
			set {
				this.instance = value;
				if (value == null)
					this.loaded = false;
			}
		}

		public bool Loaded {
			get { return this.loaded; }
		}

		public void Load(bool loaded)
		{
			this.loaded = loaded && this.instance != null;
		}

		public bool CanOverride()
		{
			return !this.loaded;
		}
	}
}
