using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using dg;
using dt;
using ServiceProxy;

namespace Devart.LicensingService
{
	internal abstract class LicensingClient : ClientBase<DevartLicensing>, IActivationService
	{
		protected LicensingClient(Binding binding, TimeSpan timeout, string addressVariable, string addressSetting, string defaultAddress)
			: base(WithTimeout(binding, timeout), new EndpointAddress(GetAddress(addressVariable, addressSetting, defaultAddress)))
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

		protected virtual bool IsLicensingFailure(Exception e)
		{
			return e is CommunicationException || e is TimeoutException;
		}

		private T Call<T>(Func<T> call)
		{
			try
			{
				T result = call();
				Close();
				return result;
			}
			catch (Exception e) when (IsLicensingFailure(e))
			{
				if (e is CommunicationException || e is TimeoutException)
				{
					Abort();
				}
				throw new LicensingException(e);
			}
		}

		private static Binding WithTimeout(Binding binding, TimeSpan timeout)
		{
			binding.OpenTimeout = timeout;
			binding.SendTimeout = timeout;
			return binding;
		}

		private static string GetAddress(string addressVariable, string addressSetting, string defaultAddress)
		{
			string address = Environment.GetEnvironmentVariable(addressVariable);
			if (string.IsNullOrEmpty(address))
			{
				address = ConfigurationManager.AppSettings[addressSetting];
			}
			return string.IsNullOrEmpty(address) ? defaultAddress : address;
		}
	}
}
