using System.Runtime.Serialization;

namespace dt
{
	[DataContract(Name = "ActivationResponse", Namespace = "http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
	internal class ActivationResponse
	{
		[DataMember]
		public byte[] LicenseData { get; set; }
	}
}
