/*
 * Performs license activation, deactivation and status checks, each in the same way. It builds a
 * request and sends it with the primary client. If that fails with a LicensingException that has
 * no code, it sends the same request once more through a fallback client built from the context's
 * user id and API key. Any other licensing error is rethrown unchanged, and a failure of the
 * fallback call propagates to the caller.
 */
using System.Threading;
using aj;
using Devart.LicensingService;
using Devart.Shell;
using dg;
using dt;
using ServiceProxy;
namespace Activation2
{
	internal class LicenseActivationService
	{
		public ActivationResponse Activate(LicenseContext context, IProductInfo productInfo, string licenseNum, string email, CancellationToken token)
		{
			ActivationResponse result = null;
			ActivationRequest request = new ActivationRequest(productInfo, licenseNum, email, context.LockFlags);
			try
			{
				result = CreateClient(context).Activate(request);
				// Cancellation is checked only after the call returns, so a cancelled token
				// discards a completed response by throwing OperationCanceledException, which the
				// catch below does not intercept.
				token.ThrowIfCancellationRequested();
			}
			catch (LicensingException fault)
			{
				// A null Code is the only case retried with the fallback client; coded errors go
				// back to the caller.
				if (IsPipeConnectionTimeout(fault))
				{
					result = CreateHttpClient(context).Activate(request);
					token.ThrowIfCancellationRequested();
				}
				else
				{
					throw;
				}
			}
			return result;
		}
		public void Deactivate(LicenseContext context, string license, string email, string hardwareId, CancellationToken token)
		{
			LicenseDeactivationRequest request = new LicenseDeactivationRequest(license, email, hardwareId);
			try
			{
				CreateClient(context).Deactivate(request);
				token.ThrowIfCancellationRequested();
			}
			catch (LicensingException fault)
			{
				if (IsPipeConnectionTimeout(fault))
				{
					CreateHttpClient(context).Deactivate(request);
					token.ThrowIfCancellationRequested();
				}
				else
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Takes no token, so a status check cannot be cancelled here.
		/// </summary>
		public LisenseStatus GetLicenseStatus(LicenseContext context, IProductInfo productInfo, string license, string email)
		{
			LicenseStatusRequest request = new LicenseStatusRequest(productInfo, license, email);
			try
			{
				IActivationService client = CreateClient(context);
				return client.CheckLicense(request);
			}
			catch (LicensingException fault)
			{
				if (IsPipeConnectionTimeout(fault))
				{
					IActivationService client2 = CreateHttpClient(context);
					return client2.CheckLicense(request);
				}
				else
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Treats a LicensingException without a Code as a connection timeout of the primary
		/// client.
		/// </summary>
		private bool IsPipeConnectionTimeout(LicensingException e)
		{
			return e.Code == null;
		}
		private IActivationService CreateClient(LicenseContext context)
		{
			return new PrimaryLicensingClient(context.GetProductInfo());
		}
		private IActivationService CreateHttpClient(LicenseContext context)
		{
			return new FallbackLicensingClient(context.GetUserId(), context.GetLicenceApiKey());
		}
	}
}
