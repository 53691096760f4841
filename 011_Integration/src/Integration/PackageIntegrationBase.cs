using System;
using Devart.Shell;
using EnvDTE80;

namespace Devart.SytaTor.Integration
{
	public abstract class PackageIntegrationBase : IPackageIntegration, IServiceProvider
	{
		protected readonly DTE2 dte;
		private readonly Guid packageId;
		private readonly IServiceProvider serviceProvider;

		protected PackageIntegrationBase(DTE2 dte, Guid packageId, IServiceProvider serviceProvider)
		{
			this.dte = dte;
			this.packageId = packageId;
			this.serviceProvider = serviceProvider;
		}

		public abstract void Register();

		public void Initialize()
		{
			ServiceManager.RegisterService<IPackageIntegration>(this);
			Register();
			(this as IIocModuleRegistration)?.Register((IIocContainerBuilder)ServiceManager.Container);
		}

		protected void RegisterService<TInterface, TService>() where TInterface : class where TService : TInterface
		{
			if (ServiceManager.IsServiceLoaded<TInterface>())
				ServiceManager.UnloadService(typeof(TInterface).GUID);
			ServiceManager.RegisterService<TInterface, TService>(packageId);
		}

		public T GetService<T>() where T : class
		{
			if (dte is T)
				return (T)dte;
			if (ServiceManager.IsServiceRegistered<T>())
				return ServiceManager.GetService<T>();
			return ((IServiceProvider)this).GetService(typeof(T)) as T;
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return serviceProvider?.GetService(serviceType) ?? DteServices.GetService(dte, serviceType.GUID);
		}
	}
}
