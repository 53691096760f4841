/*
 * Checks license status synchronously for a product, hardware ID and activation key. It returns
 * the same status type that IStatusMonitor gets asynchronously.
 */
using Devart.LicensingService;
using aw;
using Devart.Shell;

namespace StatusQueries {
    internal interface IStatusQuery { 
        LisenseStatus CheckStatus(LicenseContext info, IProductInfo product, string hardwareId,
                                                  string activationKey);
    }
}
