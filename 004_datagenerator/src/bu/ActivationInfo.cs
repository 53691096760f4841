using System;
using Devart.Shell;

namespace bu
{
	internal class ActivationInfo : EventArgs
	{
		private readonly IProductInfo product;

		private readonly string edition;

		public ActivationInfo(IProductInfo product, string edition)
		{
			this.product = product;
			this.edition = edition;
		}

		public IProductInfo apn()
		{
			return product;
		}

		public string apr()
		{
			return edition;
		}
	}
}
