using Devart.LicensingService;
using Devart.Shell;

namespace Requests
{
	internal static class RequestBuilder
	{
		public static ActivationRequest BuildRequest(aj.LicenseContext parameters, IProductInfo product, string activationKey)
		{
			return new ActivationRequest(product, activationKey, parameters.GetUserId(), parameters.LockFlags);
		}
	}
}
