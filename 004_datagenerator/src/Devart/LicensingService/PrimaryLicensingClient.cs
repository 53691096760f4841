using System;
using System.Configuration;
using System.ServiceModel;
using Devart.Shell;
using dg;
using dt;
using ServiceProxy;

namespace Devart.LicensingService
{
	internal class PrimaryLicensingClient : ClientBase<DevartLicensing>, IActivationService
	{
		private const string AddressSetting = "LicensingPipeAddress";

		private const string AddressVariable = "SYTATOR_LICENSING_PIPE";

		private const string DefaultAddress = "net.pipe://localhost/DevartLicensing";

		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

		public PrimaryLicensingClient(IProductInfo product)
			: base(CreateBinding(), new EndpointAddress(GetAddress()))
		{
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
			catch (Exception e) when (!(e is OperationCanceledException))
			{
				if (e is CommunicationException || e is TimeoutException)
				{
					Abort();
				}
				throw new LicensingException(e);
			}
		}

		private static NetNamedPipeBinding CreateBinding()
		{
			NetNamedPipeBinding binding = new NetNamedPipeBinding();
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
