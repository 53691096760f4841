/*
 * Calls to the licensing service that activate a license, deactivate it and look up its status.
 */
using Devart.LicensingService;

namespace LicensingServiceClients {
    internal interface ILicensingServiceClient {
        i.LicenseResponse Activate(ActivationRequest request);
        void Deactivate(LicenseDeactivationRequest request);
        /// <summary>
        /// LisenseStatus is spelled as in the service namespace it comes from.
        /// </summary>
        LisenseStatus GetLicenseStatus(LicenseStatusRequest request);
    }
}
