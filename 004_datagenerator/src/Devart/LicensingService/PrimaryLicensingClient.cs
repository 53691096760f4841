using System;
using System.ServiceModel;
using Devart.Shell;

namespace Devart.LicensingService
{
	internal class PrimaryLicensingClient : LicensingClient
	{
		public PrimaryLicensingClient(IProductInfo product)
			: base(new NetNamedPipeBinding(), TimeSpan.FromSeconds(10), "SYTATOR_LICENSING_PIPE", "LicensingPipeAddress", "net.pipe://localhost/DevartLicensing")
		{
		}

		protected override bool IsLicensingFailure(Exception e)
		{
			return !(e is OperationCanceledException);
		}
	}
}
