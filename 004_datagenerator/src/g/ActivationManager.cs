using System;
using System.IO;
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
		}

		public void arh(IProductInfo product)
		{
			store.SetEnabled(product, false);
		}

		public void arg(IProductInfo product)
		{
			store.SetEnabled(product, true);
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
