/*
 * Licensing settings for each product. Every member takes the product it applies to.
 */
using Devart.Shell;
using dc;
using n;

namespace ProductLicensing {
    internal interface IProductLicensing {
        bool IsEnabled(IProductInfo product);
        void SetEnabled(IProductInfo product, bool newValue);
        /// <summary>
        /// GetState and CanActivate only read, since neither has a setter.
        /// </summary>
        LicenseState GetState(IProductInfo product);
        bool CanActivate(IProductInfo product);
        string GetHardwareId(IProductInfo product);
        void SetHardwareId(IProductInfo product, string newValue);
        LicenseType GetLicenseType(IProductInfo product);
        void SetLicenseType(IProductInfo product, LicenseType newValue);
        void Reset(IProductInfo product);
        void Refresh(IProductInfo product);
    }
}
