/*
 * Records the outcome of deactivating one product under one hardware ID. The product and ID are
 * fixed at construction, while the error code and message are set afterwards by the code that
 * detects a failure and stay unset on success.
 */
using bw;
using Devart.Shell;
using ProductModels;

namespace LicenseResults
{
	internal class ProductCheckResult : IProductModel
	{
		private readonly IProductInfo product;
		private readonly string hardwareId;

		public ProductCheckResult(IProductInfo product, string hardwareId)
		{
			this.product = product;
			this.hardwareId = hardwareId;
		}

		public IProductInfo Product
		{
			get
			{
				return this.product;
			}
		}

		public ActivationErrorCode ErrorCode { get; set; }

		public string ErrorMessage { get; set; }

		public string HardwareId
		{
			get
			{
				return this.hardwareId;
			}
		}
	}
}
