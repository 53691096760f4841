using System;
using System.IO;
using Devart.Shell;

namespace aj
{
	internal class LicenseContext
	{
		private readonly IProductInfo product;

		public LicenseContext(IProductInfo product, ProductStates.IProductStore store)
		{
			this.product = product;
			Store = store;
		}

		public ProductStates.IProductStore Store { get; private set; }

		public Devart.LicensingService.LockFlags LockFlags
		{
			get { return Devart.LicensingService.LockFlags.CPU | Devart.LicensingService.LockFlags.OS; }
		}

		public IProductInfo GetProductInfo()
		{
			return product;
		}

		public string ana()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), product.GetString(ProductInfoString.CompanyName), product.GetString(ProductInfoString.ProductName));
		}

		public string amy()
		{
			return product.GetString(ProductInfoString.ConfiguredCulture);
		}

		public string GetUserId()
		{
			return LicenseManagement.LicenseManager2.HardwareID;
		}

		public string GetLicenceApiKey()
		{
			return Store.GetKey(product);
		}

		public string GetLicenseFile()
		{
			return LicenseFiles.LicenseFileNames.ExistingLicenseFile();
		}
	}
}
