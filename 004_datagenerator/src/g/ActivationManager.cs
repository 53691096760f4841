using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using LicenseManagement;

namespace g
{
	internal class ActivationManager
	{
		private readonly ProductStates.IProductStore store;

		private bool expressAllowed;

		public ActivationManager(ProductStates.IProductStore store)
		{
			this.store = store;
		}

		public event EventHandler ciq;

		public event EventHandler cis;

		public event EventHandler<bu.ActivationInfo> cir;

		public event EventHandler cit;

		public event EventHandler<bu.ActivationInfo> NextStageEvent;

		private event EventHandler LicenseLoaded;

		public aj.LicenseContext Parameters { get; set; }

		public void aqw(bool value)
		{
			expressAllowed = value;
		}

		public void aqy(IProductInfo product)
		{
			LicenseManager2.SetLicense(FindLicense(product));
			string edition = LicenseManager2.LicenseEdition();
			if (LicenseManager2.License != null && !string.IsNullOrEmpty(edition))
			{
				cir?.Invoke(this, new bu.ActivationInfo(product, edition));
			}
			LicenseLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void dDZQViw8HA(EventHandler handler)
		{
			LicenseLoaded += handler;
		}

		public void wKBQmWSM9V(EventHandler handler)
		{
			LicenseLoaded -= handler;
		}

		public Task<Licensing.Results.ActivationResult> NwBQ97tYjG(IProductInfo product, string activationKey, CancellationToken cancellationToken, bool useLicenseFile)
		{
			return Task.Run(() => (Licensing.Results.ActivationResult)ActivateRemote(product, activationKey, cancellationToken, useLicenseFile), cancellationToken);
		}

		public void JNrQcBu2RT(string fileName, string activationKey, IProductInfo product)
		{
			Notifications.IActivationNotifier notifier = eo.ServiceFactory.Resolve<Notifications.IActivationNotifier>(Array.Empty<object>());
			if (notifier.GetActivationOptions(product, fileName, LicenseManager2.HardwareID).ErrorCode == Activation.ActivationState.ActivationSuccess)
			{
				aqy(product);
			}
		}

		public void arh(IProductInfo product)
		{
			store.SetEnabled(product, false);
		}

		public void arg(IProductInfo product)
		{
			store.SetEnabled(product, true);
		}

		public Options.IActivationOptions ActivateRemote(IProductInfo product, string activationKey, CancellationToken cancellationToken, bool useLicenseFile)
		{
			bu.ActivationInfo info = new bu.ActivationInfo(product, LicenseManager2.LicenseEdition());
			info.SetWaitingResult(activationKey);
			NextStageEvent?.Invoke(this, info);
			Notifications.IActivationNotifier notifier = eo.ServiceFactory.Resolve<Notifications.IActivationNotifier>(Array.Empty<object>());
			notifier.Activated += OnActivated;
			try
			{
				Options.IActivationOptions result = notifier.GetActivationOptions(Parameters, product, info.GetWaitingResult(), LicenseManager2.HardwareID, cancellationToken, useLicenseFile);
				if (result.ErrorCode == Activation.ActivationState.ActivationSuccess)
				{
					aqy(product);
				}
				return result;
			}
			finally
			{
				notifier.Activated -= OnActivated;
			}
		}

		public Task<Hardware.IProductHardware[]> Deactivate(IProductInfo product, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				Licensing.Keys.IProductKeyProvider provider = eo.ServiceFactory.Resolve<Licensing.Keys.IProductKeyProvider>(Array.Empty<object>());
				return provider.GetProductKeys(Parameters, product, store.GetKey(product), LicenseManager2.HardwareID, cancellationToken);
			}, cancellationToken);
		}

		private void OnActivated(object sender, y.ActivatedArgs args)
		{
			store.SetKey(args.Product, args.ActivationKey);
		}

		private Licensing.ILicenseInfo2 FindLicense(IProductInfo product)
		{
			Factories.ILicenseFactory factory = eo.ServiceFactory.Resolve<Factories.ILicenseFactory>(Array.Empty<object>());
			cv.FactoryContext context = eo.ServiceFactory.Context ?? new cv.FactoryContext(product);
			string activated = Path.Combine(Parameters.ana(), LicenseFiles.LicenseFileNames.LicenseFileName(product, LicenseManager2.HardwareID));
			Licensing.ILicenseInfo2 license = factory.CreateLicense(context, activated);
			if (license == null)
			{
				license = factory.CreateLicense(context, LicenseFiles.LicenseFileNames.ExistingLicenseFile());
			}
			return license;
		}
	}
}
