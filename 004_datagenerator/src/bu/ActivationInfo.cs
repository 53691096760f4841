using System;
using Devart.Shell;

namespace bu
{
	internal class ActivationInfo : EventArgs
	{
		private readonly IProductInfo product;

		private readonly string edition;

		private string waitingResult;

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

		public string GetWaitingResult()
		{
			return waitingResult;
		}

		public void SetWaitingResult(string value)
		{
			waitingResult = value;
		}
	}
}
