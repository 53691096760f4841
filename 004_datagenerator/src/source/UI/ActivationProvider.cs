/*
 * Queries the licensing service for the status of an activation key on a given hardware ID, and
 * falls back to None when the service raises a licensing error.
 */
using aj;
using Activation2;
using dg;
using Queries;

namespace Licensing.Status
{
    using Devart.LicensingService;
    using Devart.Shell;

    internal class LicenseStatusChecker : IStatusQuery
    {
        public LisenseStatus GetLicenseStatus(LicenseContext context, IProductInfo product, string activationKey, string hardwareId)
        {
            LicenseActivationService wcf = new LicenseActivationService();
            // Stays None when the call below throws a LicensingException, which is swallowed;
            // other exception types propagate.
            LisenseStatus result = LisenseStatus.None;
            try
            {
                result = wcf.GetLicenseStatus(context, product, activationKey, hardwareId);
            }
            catch (LicensingException)
            { }

            return result;
        }
    }
}
