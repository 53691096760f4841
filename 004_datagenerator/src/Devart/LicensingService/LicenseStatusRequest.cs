using System.Runtime.Serialization;

namespace Devart.LicensingService
{
	[DataContract(Name = "LicenseStatusRequest", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
	internal class LicenseStatusRequest
	{
		[DataMember(Name = "Product")]
		private string product;

		[DataMember(Name = "LicenseNumber")]
		private string licenseNumber;

		[DataMember(Name = "HardwareId")]
		private string hardwareId;

		public LicenseStatusRequest(Devart.Shell.IProductInfo product, string licenseNumber, string hardwareId)
		{
			this.product = product.GetString(Devart.Shell.ProductInfoString.ProductName);
			this.licenseNumber = licenseNumber;
			this.hardwareId = hardwareId;
		}
	}
}
