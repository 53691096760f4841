/*
 * Registers a license record like the ones ILicenseFactory creates.
 */
using LicenseModels;

namespace LicenseRegistration {
    internal interface ILicenseRegistry {
        void Register(ILicenseInfo license);
    }
}
