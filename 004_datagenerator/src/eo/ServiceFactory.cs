using System;
using System.Collections.Generic;
using System.Reflection;
using Devart.Shell;

namespace eo
{
	internal static class ServiceFactory
	{
		private static readonly Dictionary<Type, Type> implementations = new Dictionary<Type, Type>
		{
			{ typeof(Startup2.ILicenseInitializer), typeof(Startup2.LicenseInitializer) },
			{ typeof(Timers.ITrialTimer), typeof(Timers.TrialTimer) },
			{ typeof(Factories.ILicenseFactory), typeof(Factories.LicenseFactory) },
			{ typeof(Dialogs.IModalDialog), typeof(Licensing.Dialogs.ActivationDialog) },
			{ typeof(Notifications.IActivationNotifier), typeof(Licensing.Activation.LicenseActivator) },
			{ typeof(Licensing.Keys.IProductKeyProvider), typeof(Licensing.Deactivation.Services.LicenseDeactivator) }
		};

		private static cv.FactoryContext context;

		public static cv.FactoryContext Context
		{
			get { return context; }
		}

		public static void aky(IProductInfo product)
		{
			context = new cv.FactoryContext(product);
		}

		public static T Resolve<T>(object[] args)
		{
			Type implementation;
			if (!implementations.TryGetValue(typeof(T), out implementation))
			{
				throw new InvalidOperationException("No implementation is registered for " + typeof(T).FullName + ".");
			}
			return (T)Activator.CreateInstance(implementation, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
		}
	}
}
