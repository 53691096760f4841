using System;
using System.Configuration;
using System.ServiceModel;
using dg;
using dt;
using ServiceProxy;

namespace Devart.LicensingService
{
	internal class FallbackLicensingClient : ClientBase<DevartLicensing>, IActivationService
	{
		private const string AddressSetting = "LicensingUrl";

		private const string AddressVariable = "SYTATOR_LICENSING_URL";

		private const string DefaultAddress = "http://localhost:8733/DevartLicensing";

		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

		public FallbackLicensingClient(string userId, string apiKey)
			: base(CreateBinding(), new EndpointAddress(GetAddress()))
		{
			ClientCredentials.UserName.UserName = userId;
			ClientCredentials.UserName.Password = apiKey;
		}

		public ActivationResponse Activate(ActivationRequest request)
		{
			return Call(() => Channel.GetProductLicenseByRequest(request));
		}

		public void Deactivate(LicenseDeactivationRequest request)
		{
			Call(() =>
			{
				Channel.DeactivateProductLicense(request);
				return true;
			});
		}

		public LisenseStatus CheckLicense(LicenseStatusRequest request)
		{
			return Call(() => Channel.GetProductLicenseStatus(request));
		}

		private T Call<T>(Func<T> call)
		{
			try
			{
				T result = call();
				Close();
				return result;
			}
			catch (Exception e) when (e is CommunicationException || e is TimeoutException)
			{
				Abort();
				throw new LicensingException(e);
			}
		}

		private static BasicHttpBinding CreateBinding()
		{
			BasicHttpBinding binding = new BasicHttpBinding();
			binding.OpenTimeout = Timeout;
			binding.SendTimeout = Timeout;
			return binding;
		}

		private static string GetAddress()
		{
			string address = Environment.GetEnvironmentVariable(AddressVariable);
			if (string.IsNullOrEmpty(address))
			{
				address = ConfigurationManager.AppSettings[AddressSetting];
			}
			return string.IsNullOrEmpty(address) ? DefaultAddress : address;
		}
	}
}
