using System;
using System.ServiceModel;

namespace Devart.LicensingService
{
	internal class FallbackLicensingClient : LicensingClient
	{
		public FallbackLicensingClient(string userId, string apiKey)
			: base(new BasicHttpBinding(), TimeSpan.FromSeconds(30), "SYTATOR_LICENSING_URL", "LicensingUrl", "http://localhost:8733/DevartLicensing")
		{
			ClientCredentials.UserName.UserName = userId;
			ClientCredentials.UserName.Password = apiKey;
		}
	}
}
