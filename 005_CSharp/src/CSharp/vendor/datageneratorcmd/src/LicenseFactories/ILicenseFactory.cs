/*
 * Builds a license from a product specification and hardware ID, and builds a registry that can
 * register that license.
 */
using LicenseModels;
using dd;
using LicenseRegistration;

namespace LicenseFactories {
    internal interface ILicenseFactory {
        ILicenseInfo CreateLicense(ProductSpecification options, string hardwareId);
        ILicenseRegistry CreateRegistry(ILicenseInfo license);
    }
}
