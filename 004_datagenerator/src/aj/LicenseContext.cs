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

		public static LicenseContext Current
		{
			get { return Devart.SytaTor.Trial.ProductLicense.LicenseContext(); }
		}

		public bool Licensed
		{
			get { return LicenseManagement.LicenseManager2.Licensed; }
		}

		public bool I7nutnmddl()
		{
			return LicenseManagement.LicenseManager2.LicenseOwner() != null;
		}

		public ILicenseOwner IWNu0EBpVZ()
		{
			return LicenseManagement.LicenseManager2.LicenseOwner();
		}

		public string yTwuKWiOZd()
		{
			return LicenseManagement.LicenseManager2.LicenseEdition();
		}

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
