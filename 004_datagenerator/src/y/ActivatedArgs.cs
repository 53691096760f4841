using System;
using Devart.Shell;

namespace y
{
	internal class ActivatedArgs : EventArgs
	{
		public ActivatedArgs(string activationKey, IProductInfo product)
		{
			ActivationKey = activationKey;
			Product = product;
		}

		public string ActivationKey { get; private set; }

		public IProductInfo Product { get; private set; }
	}
}
