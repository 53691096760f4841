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
	}
}
